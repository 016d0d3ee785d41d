/*
 * Tests a frame region, each test on a new Sheet. The tests cover how the frame's input becomes a
 * tag and a number counted among frames of the same tag, and how the frame is drawn. They also
 * cover what bad input, pasting, saving, copying, resizing and double-clicking do to it. Clipboard
 * tests use the system clipboard.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SMath.Controls;
using SMath.Manager;
using SMath.Math;
using Xunit;

namespace SnapshotRegion.Tests
{
	public class FrameTests
	{
		[Fact]
		public void FramesAreTaggedAndNumberedAmongTheirTag()
		{
			Sheet sheet = new Sheet();
			sheet.FileName = Path.Combine("work", "sheets", "sheet.xml");
			// The line defines caption as the quoted text plot, so the last frame's input, the
			// bare name caption, yields the same tag.
			sheet.Line(0, 0, "caption:=\"plot\"");
			// This frame is not evaluable, so it takes no number, and the next plot frame is
			// number 1.
			sheet.Frame(0, 20, "\"plot\"").Evaluable = false;
			SnapshotRegion first = sheet.Frame(0, 200, "\"plot\"");
			SnapshotRegion notes = sheet.Frame(0, 400, "\"notes\"");
			SnapshotRegion second = sheet.Frame(0, 600, "caption");
			// Numbers count separately for each tag, so notes starts again at 1.
			Assert.Equal(new object[] { "plot", 1, "notes", 1, "plot", 2 }, new object[] { first.FrameTag, first.FrameNumber, notes.FrameTag, notes.FrameNumber, second.FrameTag, second.FrameNumber });
			// FilePath is the folder of the sheet's file.
			Assert.Equal(Path.Combine("work", "sheets"), second.FilePath);
		}

		[Fact]
		public void AFrameIsDrawnWithItsTagOnTheTopRibbonEvenATagWithBraces()
		{
			SnapshotRegion frame = new Sheet().Frame(0, 0, "\"a{b}\"");
			using (Bitmap image = new Bitmap(frame.Size.Width, frame.Size.Height))
			using (Graphics graphics = Graphics.FromImage(image))
			{
				graphics.Clear(Color.White);
				frame.DrawToBitmap(graphics, Point.Empty);
				// The corner pixel at 5, 5 must be dark, and more than five light pixels along row
				// 14, inside the 3 px border, show the tag's text on the ribbon.
				Assert.True(image.GetPixel(5, 5).GetBrightness() < 0.2f);
				int text = 0;
				for (int x = 3; x < image.Width - 3; x++)
				{
					text += image.GetPixel(x, 14).GetBrightness() > 0.5f ? 1 : 0;
				}
				Assert.True(text > 5);
			}
		}

		/// <summary>
		/// Each input that is not quoted text gives its own error. The input # is the placeholder a
		/// new evaluable region starts with, undefined is a name no line defines, and 5 is a
		/// number.
		/// </summary>
		[Theory]
		[InlineData("#", "ExpectedArguments")]
		[InlineData("undefined", "ExpectedName")]
		[InlineData("5", "ExpectedText")]
		public void AnInputThatIsNoTextShowsItsErrorAndUntagsTheFrame(string input, string error)
		{
			Sheet sheet = new Sheet();
			SnapshotRegion frame = sheet.Frame(0, 0, "\"plot\"");
			// OnCommandSend stores the terms and has the sheet evaluate, which clears the old
			// error first. The test expects the new error both on the frame and in the sheet's
			// status.
			frame.OnCommandSend(TermsConverter.ToTerms(input));
			Assert.Equal(error, frame.Error.Message);
			Assert.Equal(error, sheet.Status);
			Assert.Null(frame.FrameTag);
		}

		[Fact]
		public void PastingOneLineTagsTheFrameAndSeveralLinesAreLeftToTheHost()
		{
			SnapshotRegion frame = new Sheet().Frame(0, 0, "#");
			Clipboard.SetText("results");
			// One line of text becomes the new tag, and Paste returns true. Text with a line break
			// is refused with false, and the tag stays as it was.
			Assert.True(frame.Paste(new ClipboardManager()));
			Assert.Equal("results", frame.FrameTag);
			Clipboard.SetText("one\ntwo");
			Assert.False(frame.Paste(new ClipboardManager()));
			Assert.Equal("results", frame.FrameTag);
		}

		[Fact]
		public void SavedFramesLoadWithTheirTagNumberTileAndView()
		{
			Sheet sheet = new Sheet();
			sheet.Frame(0, 0, "\"plot\"");
			SnapshotRegion second = sheet.Frame(0, 200, "\"plot\"");
			// Setting both flags on the second frame checks that they come back after loading
			// together with number 2, not just as defaults.
			second.ExportCanvasTile = true;
			second.ShowCompact = true;
			string file = Path.GetTempFileName();
			sheet.Save(file);
			Sheet loaded = new Sheet();
			loaded.Open(file);
			RegionsEnumerator regions = loaded.GetRegionsEnumerator();
			// The enumerator starts before the first region, so two MoveNext calls step to the
			// second one.
			regions.MoveNext();
			regions.MoveNext();
			SnapshotRegion frame = (SnapshotRegion)regions.Current;
			Assert.Equal(new object[] { "plot", 2, true, true }, new object[] { frame.FrameTag, frame.FrameNumber, frame.ExportCanvasTile, frame.ShowCompact });
			File.Delete(file);
		}

		[Fact]
		public void ACopyKeepsTheTileTheFolderAndTheNumber()
		{
			Sheet sheet = new Sheet();
			sheet.FileName = Path.Combine("work", "sheet.xml");
			sheet.Frame(0, 0, "\"plot\"");
			SnapshotRegion frame = sheet.Frame(0, 200, "\"plot\"");
			frame.ExportCanvasTile = true;
			// The clone must keep the tile flag, the folder of work/sheet.xml and the original's
			// number 2.
			SnapshotRegion copy = (SnapshotRegion)frame.Clone();
			Assert.Equal(new object[] { true, "work", 2 }, new object[] { copy.ExportCanvasTile, copy.FilePath, copy.FrameNumber });
		}

		[Fact]
		public void AFrameDraggedTooSmallKeepsItsMinimumSize()
		{
			Sheet sheet = new Sheet();
			SnapshotRegion frame = sheet.Frame(0, 0, "\"plot\"");
			// The press lands 4 px inside the bottom-right corner and the release at 10, 10, which
			// would shrink the frame far below its minimum.
			sheet.Mouse(new Point(frame.Size.Width - 4, frame.Size.Height - 4), new Point(10, 10));
			Assert.Equal(new Size(100, 1), frame.FrameSize);
			// The region stays 6 px wider than the frame, 3 px on each side, as PrePainter adds
			// when no description is shown.
			Assert.Equal(new Size(106, 51), frame.Size);
		}

		[Fact]
		public void ADoubleClickSwitchesTheViewAndTwoSlowClicksDoNot()
		{
			Sheet sheet = new Sheet();
			SnapshotRegion frame = sheet.Frame(0, 0, "\"plot\"");
			Point point = new Point(10, 10);
			// Two quick press-and-release pairs at the same point switch to the compact 38 by 38
			// view, and two more switch back to 256 by 150.
			sheet.Mouse(point, point);
			sheet.Mouse(point, point);
			Assert.True(frame.ShowCompact);
			Assert.Equal(new Size(38, 38), frame.Size);
			sheet.Mouse(point, point);
			sheet.Mouse(point, point);
			Assert.False(frame.ShowCompact);
			Assert.Equal(new Size(256, 150), frame.Size);
			sheet.Mouse(point, point);
			// Waiting the system double-click time plus 300 ms while pumping messages makes the
			// next click a single one, so the view must not change.
			DateTime until = DateTime.Now.AddMilliseconds(SystemInformation.DoubleClickTime + 300);
			while (DateTime.Now < until)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			sheet.Mouse(point, point);
			Assert.False(frame.ShowCompact);
		}
	}
}
