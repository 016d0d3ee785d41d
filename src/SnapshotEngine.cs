/*
 * Turns snapshot frames on a worksheet into images. ExportSnapshots makes two passes over the
 * regions of the parent of the given region. The first pass collects the frame rectangles of the
 * chosen snapshot regions. The second paints every other visible region onto one white bitmap that
 * covers those frames. Each frame is then cut out and sent to the clipboard, a PNG file in a
 * chosen folder, or the static Snapshot field. GetSnapshot reads that field back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using SMath.Controls;
using SMath.Manager;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using SMath.Drawing;

namespace SnapshotRegion
{
    public static class SnapshotEngine
    {
        /// <summary>
        /// The values are compared by equality throughout, never combined or tested as bit masks.
        /// </summary>
        [Flags]
        public enum ExportType
        {
            Single = 0,
            Set = 1,
            Any = 2,
            Clipboard = 3,
            Internal = 4
        }

        /// <summary>
        /// Holds the last frame clone made in Internal mode. It is not disposed here and is left
        /// unchanged when no frame is collected.
        /// </summary>
        private static Image Snapshot;

        /// <summary>
        /// Internal mode shows no dialog and selects only this region, so the returned image is its
        /// frame. It can also be an earlier value when nothing was collected.
        /// </summary>
        public static Image GetSnapshot(SnapshotRegion region, SessionProfile sessionProfile)
        {
            ExportSnapshots(region, ExportType.Internal, sessionProfile);
            return Snapshot;
        }

        public static void ExportSnapshots(SnapshotRegion region, ExportType flag, SessionProfile sessionProfile)
        {
            // Only Single, Set and Any ask for a folder. Clipboard and Internal write nowhere on
            // disk.
            if ((flag != ExportType.Clipboard) && (flag != ExportType.Internal))
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    dlg.Description = Translator.GetString("FolderDialog", sessionProfile);
                    dlg.SelectedPath = region.FilePath;
                
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // SaveCustomFilePath is only ever set to true here, never cleared.
                        if (dlg.SelectedPath != region.FilePath)
                            region.SaveCustomFilePath = true;
                        region.FilePath = dlg.SelectedPath;                    
                    }
                    else
                    {
                        region.ChangeStatus(Translator.GetString("ExportAborted", sessionProfile));
                        return;
                    }
                }
            }
            
            // These lists run in parallel: entry i of each describes the same selected frame.
            RegionsEnumerator e = region.Parent.GetRegionsEnumerator();
            List<Point> location = new List<Point>();
            List<Size> size = new List<Size>();
            List<string> framename = new List<string>();
            List<int> number = new List<int>();
            List<bool> tileflag = new List<bool>();

            while (e.MoveNext())
            {
                if (!e.Evaluable) continue;
                if (!(e.Current is SnapshotRegion)) continue;
                SnapshotRegion snaprgn = (SnapshotRegion)e.Current;

                // Any takes every evaluable snapshot region. Set takes those whose FrameTag equals
                // this region's tag. Every other mode takes only this region itself.
                if (snaprgn.Evaluable && ((flag == ExportType.Any) || ((flag == ExportType.Set) && (snaprgn.FrameTag == region.FrameTag)) || (snaprgn == region)))
                {
                    // The frame starts inside the region after a 3-pixel border and the ribbon. A
                    // Top description pushes it down by its height, and a Left one pushes it
                    // right by its width plus fixed spacing.
                    int Y = 3 + snaprgn.RibbonHeight + ((snaprgn.ShowDescription && (snaprgn.DescriptionLocation == ElementPosition.Top)) ? snaprgn.Description.Size.Height : 0);
                    // For example, a Left description 40 pixels wide gives X = 3 + 40 + 1 + 3 + 2
                    // = 49.
                    int X = 3 + ((snaprgn.ShowDescription && (snaprgn.DescriptionLocation == ElementPosition.Left)) ? snaprgn.Description.Size.Width+1+3+2 : 0);
                    // The enumerator's TopCorrection is subtracted here and again when other
                    // regions are drawn, so frames and content share one coordinate system.
                    location.Add(new Point(snaprgn.Location.X + X, snaprgn.Location.Y + Y - e.TopCorrection));
                    size.Add(snaprgn.FrameSize);
                    framename.Add(snaprgn.FrameTag);
                    number.Add(snaprgn.FrameNumber);
                    tileflag.Add(snaprgn.ExportCanvasTile);
                }

                // In Single, Clipboard and Internal mode no later region can match, so the scan
                // stops at this region. Set and Any scan to the end.
                if (e.Current == region)
                    if (flag != ExportType.Set)
                        if (flag != ExportType.Any)
                            break;
            }

            if (location.Count > 0)
            {
                // The bitmap spans from the origin to the farthest frame edge. Frames at (10,20)
                // sized 100x50 and at (30,200) sized 80x40 give 110 x 240.
                int maxX = 0;
                int maxY = 0;
                for (int i = 0; i < location.Count; i++)
                {
                    int tmp = location[i].X + size[i].Width;
                    if (tmp > maxX) maxX = tmp;
                    tmp = location[i].Y + size[i].Height;
                    if (tmp > maxY) maxY = tmp;
                }
                Bitmap bmp = new Bitmap(maxX, maxY);

                // The first enumerator is exhausted, so a fresh one drives the drawing pass.
                e = region.Parent.GetRegionsEnumerator();                
                using (bmp)
                using (Graphics graph = Graphics.FromImage(bmp))
                {
                    // The background and canvas tiles go down first so that region content is
                    // painted over them.
                    graph.Clear(Color.White);

                    for (int i = 0; i < location.Count; i++)
                    {
                        if (tileflag[i])
                        {
                            using (Bitmap tile = Resources.canvas_tile)
                            using (TextureBrush brush = new TextureBrush(tile))
                                graph.FillRectangle(brush, new Rectangle(location[i], size[i]));
                        }
                    }
                    
                    // Snapshot regions themselves are not drawn. Regions whose top-left corner
                    // lies past the bitmap's right or bottom edge are skipped.
                    e.FilterInvisible = true;
                    while (e.MoveNext())
                    {
                        if (e.Current is SnapshotRegion)
                            continue;
                        if (e.Current.Location.X >= maxX)
                            continue;
                        if (e.Current.Location.Y - e.TopCorrection >= maxY)
                            continue;                        

                        IGraphics g = SessionsManager.Current.Specifics.GraphicsFromNativeCanvas(graph);                        
                        e.Current.DrawToBitmap(g, new Point(e.Current.Location.X, e.Current.Location.Y - e.TopCorrection));
                    }

                    for (int i = 0; i < location.Count; i++)
                    {
                        RectangleF rect = new RectangleF(location[i].X, location[i].Y, size[i].Width, size[i].Height);
                        // Each frame is copied out of the shared bitmap, which is disposed when
                        // the using block ends. Only the clones outlive it.
                        Bitmap snapshot = bmp.Clone(rect, bmp.PixelFormat);

                        try
                        {
                            // The status is updated per frame, so the last frame's message is the
                            // one left showing.
                            if (flag == ExportType.Clipboard)
                            {
                                Clipboard.SetImage(snapshot);
                                region.ChangeStatus(Translator.GetString("ClipboardExportSuccessful", sessionProfile));
                            }
                            else if (flag == ExportType.Internal)
                            {
                                Snapshot = snapshot;
                            }
                            else
                            {
                                // Tag "Plot" and number 7 give "Plot_007.png". An empty tag gives
                                // "007.png".
                                string fileName = (String.IsNullOrEmpty(framename[i]) ? "" : (framename[i] + "_")) + String.Format("{0:000}.png", number[i]);
                                fileName = fileName.TrimStart(' ');
                                snapshot.Save(Path.Combine(region.FilePath, fileName), ImageFormat.Png);
                                region.ChangeStatus(Translator.GetString("ExportSuccessful", sessionProfile));
                                snapshot.Dispose();
                            }
                        }
                        catch (Exception ee)
                        {
                            // A failure is reported and the loop goes on with the next frame. A clone
                            // that failed to save is released; one handed to the clipboard stays.
                            if (flag != ExportType.Clipboard)
                                snapshot.Dispose();
                            // The localized ExportFailed text is a format string that receives the
                            // exception message.
                            region.ChangeStatus(String.Format(Translator.GetString("ExportFailed", sessionProfile), ee.Message));
                        }
                    }
                }
            }
        } 
    }
}
