// The example host: does the host program's part under the stand-in in stubs/. It loads the plug-in,
// shows the worksheet named on the command line with an Insert and a File menu, the plug-in's context
// menu on its frames and a status bar.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SMath.Controls;
using SMath.Manager;

namespace SnapshotRegion.Example
{
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			SessionProfile profile = new SessionProfile("ENG");
			IPluginCustomRegion plugin = new Implementer();
			plugin.Initialize();
			Worksheet sheet = new Worksheet(profile, plugin);
			sheet.Dock = DockStyle.Fill;
			sheet.Open(Path.GetFullPath(args[0]));
			ToolStripMenuItem insert = new ToolStripMenuItem("Insert");
			foreach (MenuButton button in plugin.GetMenuItems(profile))
			{
				insert.DropDownItems.Add(Program.Item(button, null, profile, sheet));
			}
			ToolStripMenuItem file = new ToolStripMenuItem("File");
			file.DropDownItems.Add("Save", null, delegate
			{
				sheet.Save(sheet.FileName);
			});
			MenuStrip menu = new MenuStrip();
			menu.Items.AddRange(new ToolStripItem[] { file, insert });
			ToolStripStatusLabel status = new ToolStripStatusLabel();
			sheet.StatusChanged += delegate
			{
				status.Text = sheet.Status;
			};
			StatusStrip statusBar = new StatusStrip();
			statusBar.Items.Add(status);
			sheet.MouseUp += delegate(object sender, MouseEventArgs e)
			{
				RegionBase region = sheet.RegionAt(e.Location);
				if (e.Button == MouseButtons.Right && region != null && !(region is TextRegion))
				{
					ContextMenuStrip context = new ContextMenuStrip();
					foreach (MenuButton button in plugin.GetContextMenuItems(new MenuContext { SessionProfile = profile, CurrentRegions = new RegionBase[] { region } }))
					{
						context.Items.Add(Program.Item(button, region, profile, sheet));
					}
					context.Show(sheet, e.Location);
				}
			};
			Form form = new Form();
			form.Text = Path.GetFileName(sheet.FileName);
			form.ClientSize = new Size(800, 600);
			form.Controls.AddRange(new Control[] { sheet, menu, statusBar });
			Application.Run(form);
		}

		// A menu item for a button of the plug-in: a click runs its action on the region, and a region
		// that the action hands back goes below the last one on the worksheet.
		private static ToolStripItem Item(MenuButton button, RegionBase region, SessionProfile profile, Worksheet sheet)
		{
			if (button.Text == "-")
			{
				return new ToolStripSeparator();
			}
			ToolStripMenuItem item = new ToolStripMenuItem(button.Text, button.Icon);
			item.Checked = button.Checked;
			item.Enabled = button.Enabled;
			foreach (MenuButton child in button.Children)
			{
				item.DropDownItems.Add(Program.Item(child, region, profile, sheet));
			}
			item.Click += delegate
			{
				if (button.Action == null)
				{
					return;
				}
				MenuButtonArgs args = new MenuButtonArgs { CurrentRegion = region, SessionProfile = profile, MenuButton = button };
				button.Action(args);
				if (args.CurrentRegion != region)
				{
					int bottom = 0;
					RegionsEnumerator regions = sheet.GetRegionsEnumerator();
					while (regions.MoveNext())
					{
						bottom = Math.Max(bottom, regions.Current.Location.Y + regions.Current.Size.Height);
					}
					args.CurrentRegion.Location = new Point(10, bottom + 10);
					sheet.Add(args.CurrentRegion);
					sheet.Evaluate();
				}
			};
			return item;
		}
	}
}
