using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SMath.Controls;
using SMath.Manager;
using SMath.Math;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SnapshotRegion.Tests
{
	// A worksheet of the host's stand-in with the plug-in loaded, as the example host joins them;
	// the tests drive its mouse and read what it reports on its status line.
	internal class Sheet : Worksheet
	{
		internal static readonly SessionProfile Profile = new SessionProfile("ENG");

		internal readonly IPluginCustomRegion Plugin;

		internal readonly List<string> Statuses = new List<string>();

		internal Sheet() : this(new Implementer())
		{
		}

		private Sheet(IPluginCustomRegion plugin) : base(Sheet.Profile, plugin)
		{
			this.Plugin = plugin;
			this.StatusChanged += delegate
			{
				this.Statuses.Add(this.Status);
			};
		}

		internal SnapshotRegion Frame(int x, int y, string input)
		{
			SnapshotRegion frame = (SnapshotRegion)this.Plugin.CreateNew(Sheet.Profile);
			frame.Location = new Point(x, y);
			this.Add(frame);
			frame.OnCommandSend(TermsConverter.ToTerms(input));
			return frame;
		}

		internal TextRegion Line(int x, int y, string text)
		{
			TextRegion region = new TextRegion(Sheet.Profile, text);
			region.Location = new Point(x, y);
			this.Add(region);
			this.Evaluate();
			return region;
		}

		internal MenuButton[] MenuOf(SnapshotRegion frame)
		{
			return this.Plugin.GetContextMenuItems(new MenuContext { SessionProfile = Sheet.Profile, CurrentRegions = new RegionBase[] { frame } });
		}

		// Runs the context menu's item of that text as the host does on a click.
		internal MenuButton Run(SnapshotRegion frame, string text)
		{
			List<MenuButton> buttons = new List<MenuButton>(this.MenuOf(frame));
			buttons.AddRange(buttons[1].Children);
			MenuButton button = buttons.Find(item => item.Text == text);
			button.Action(new MenuButtonArgs { CurrentRegion = frame, SessionProfile = Sheet.Profile, MenuButton = button });
			return button;
		}

		internal void Mouse(Point down, Point up)
		{
			this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, down.X, down.Y, 0));
			this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, up.X, up.Y, 0));
			this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, up.X, up.Y, 0));
		}
	}
}
