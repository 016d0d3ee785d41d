/*
 * Checks the frame images exported from the first frame's context menu. xUnit makes a fresh
 * instance for each test. The constructor creates a folder named by a new GUID in the temp folder,
 * points the sheet's file into it, and builds three frames and two text lines. Dispose deletes
 * that folder with its files. Answer has to be started before an export runs, because the folder
 * dialog's modal loop holds the test's thread and only a timer tick can reach the dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SMath.Controls;
using Xunit;

namespace SnapshotRegion.Tests
{
	public class ExportTests : IDisposable
	{
		/// <summary>
		/// A new GUID for each instance keeps one test's png files out of another test's listing.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		private readonly Sheet sheet = new Sheet();

		private readonly SnapshotRegion first;

		private readonly TextRegion line;

		// Three frames over lines of text, the worksheet's file in a folder of its own.
		public ExportTests()
		{
			Directory.CreateDirectory(this.folder);
			this.sheet.FileName = Path.Combine(this.folder, "sheet.xml");
			// The first and third frames share the tag plot and the second has notes. Only the
			// first is kept, because the tests run its menu.
			this.first = this.sheet.Frame(0, 0, "\"plot\"");
			this.sheet.Frame(0, 200, "\"notes\"");
			this.sheet.Frame(300, 0, "\"plot\"");
			// AssertShowsTheLine looks for this line. The second line gives the sheet something
			// that must not show up as dark pixels elsewhere in an image.
			this.line = this.sheet.Line(20, 40, "framed");
			this.sheet.Line(320, 240, "outside");
		}

		public void Dispose()
		{
			Directory.Delete(this.folder, true);
		}

		// Presses the OK or the Cancel button of the folder dialog that the export opens.
		private static void Answer(bool ok)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// The dialog is recognized only by having an accept button. The timer ticks every
				// 100 ms until such a form is open, then is disposed so that it clicks only once.
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.AcceptButton != null);
				if (dialog != null)
				{
					timer.Dispose();
					(ok ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
				}
			};
			timer.Start();
		}

		private string[] Exported(string item)
		{
			ExportTests.Answer(true);
			this.sheet.Run(this.first, item);
			// Only png files are listed, sorted by name so that the order on disk does not matter.
			// Files from an earlier export in the same test stay in the listing.
			return Directory.GetFiles(this.folder, "*.png").Select(Path.GetFileName).OrderBy(name => name).ToArray();
		}

		// The frame's image shows the framed line at its place under the frame (20, 40 less the frame's
		// 3 px border and 22 px ribbon), and nothing else.
		private void AssertShowsTheLine(Bitmap image)
		{
			Assert.Equal(new Size(250, 100), image.Size);
			Rectangle text = new Rectangle(new Point(17, 15), this.line.Size);
			int inside = 0;
			for (int x = 0; x < image.Width; x++)
			{
				for (int y = 0; y < image.Height; y++)
				{
					// A pixel counts as dark below half brightness. Every dark pixel must fall in
					// the line's box, and more than 10 must exist, so a blank image fails as well.
					if (image.GetPixel(x, y).GetBrightness() < 0.5f)
					{
						Assert.True(text.Contains(x, y), "dark pixel outside the text at " + x + ", " + y);
						inside++;
					}
				}
			}
			Assert.True(inside > 10);
		}

		[Fact]
		public void ThisFrameWritesItsImageIntoTheChosenFolder()
		{
			// Only the first frame is written, as plot_001.png, even though the third frame shares
			// its tag.
			Assert.Equal(new string[] { "plot_001.png" }, this.Exported("This frame"));
			using (Bitmap image = new Bitmap(Path.Combine(this.folder, "plot_001.png")))
			{
				this.AssertShowsTheLine(image);
			}
			Assert.Equal("Snapshot created.", this.sheet.Status);
		}

		[Fact]
		public void ThisSetWritesTheFramesOfItsTagAndAnyFrameWritesEveryFrame()
		{
			// This set writes both plot frames, numbered 001 and 002, and leaves out the notes
			// frame.
			Assert.Equal(new string[] { "plot_001.png", "plot_002.png" }, this.Exported("This set"));
			// A frame with an empty quoted tag is expected as 001.png, the number with no tag in
			// front, next to the notes file and the plot files already there.
			this.sheet.Frame(0, 400, "\"\"");
			Assert.Equal(new string[] { "001.png", "notes_001.png", "plot_001.png", "plot_002.png" }, this.Exported("Any frame"));
		}

		[Fact]
		public void CancelWritesNothingAndAFailureIsReportedAndPassedOver()
		{
			// Cancel is pressed, so the status reports the abort and no png appears.
			ExportTests.Answer(false);
			this.sheet.Run(this.first, "This set");
			Assert.Equal("Export task aborted.", this.sheet.Status);
			Assert.Empty(Directory.GetFiles(this.folder, "*.png"));
			// A folder named plot_001.png makes writing the first file fail, and GetFiles lists
			// only files, so the folder stays out of the listing. The next-to-last status must
			// carry the error and the last one the success, with plot_002.png still written.
			Directory.CreateDirectory(Path.Combine(this.folder, "plot_001.png"));
			this.Exported("This set");
			Assert.StartsWith("Unexpected error: ", this.sheet.Statuses[this.sheet.Statuses.Count - 2]);
			Assert.Equal("Snapshot created.", this.sheet.Status);
			Assert.True(File.Exists(Path.Combine(this.folder, "plot_002.png")));
		}

		[Fact]
		public void CopyToClipboardPutsTheImageThere()
		{
			// Putting text on the clipboard first replaces any image left there, so ContainsImage
			// is true only if this copy placed one.
			Clipboard.SetText("text");
			this.sheet.Run(this.first, "Copy to clipboard");
			Assert.True(Clipboard.ContainsImage());
			Assert.Equal("Snapshot sent to clipboard.", this.sheet.Status);
		}

		[Theory]
		[InlineData(null, 0, 0)]
		[InlineData(ElementPosition.Top, 0, 30)]
		[InlineData(ElementPosition.Left, 46, 0)]
		public void GetSnapshotCropsTheFrameBelowOrRightOfItsDescription(ElementPosition? description, int x, int y)
		{
			// For the null case GetValueOrDefault gives Top, which has no effect because
			// ShowDescription is false.
			this.first.ShowDescription = description.HasValue;
			this.first.DescriptionLocation = description.GetValueOrDefault();
			this.first.Description.Size = new Size(40, 30);
			// The line moves with the canvas. A 30 px high description on top moves it 30 down. A
			// 40 px wide description on the left moves it 46 right, that is 40 plus 6, as in the
			// holder's Inset. The cropped image must still show the line at 17, 15.
			this.line.Location = new Point(20 + x, 40 + y);
			this.AssertShowsTheLine((Bitmap)SnapshotEngine.GetSnapshot(this.first, Sheet.Profile));
		}
	}
}
