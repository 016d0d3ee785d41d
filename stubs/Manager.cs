// Stand-in of the host program's plug-in API (namespace SMath.Manager), not the host itself:
// only the members that the plug-in calls, doing plain work so that the plug-in runs under it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SMath.Controls;
using SMath.Drawing;

namespace SMath.Manager
{
	public class SessionProfile
	{
		public readonly Language CurrentLanguage;

		public SessionProfile(string abbr)
		{
			this.CurrentLanguage = new Language();
			this.CurrentLanguage.Abbr = abbr;
			this.CurrentLanguage.StringsGUI = new string[77];
			this.CurrentLanguage.StringsGUI[76] = "Export";
		}
	}

	public class Language
	{
		public string Abbr;

		public string[] StringsGUI;
	}

	public interface IPlugin : IDisposable
	{
		AssemblyInfo[] Dependences
		{
			get;
		}

		void Initialize();
	}

	public interface IPluginCustomRegion : IPlugin
	{
		string TagName
		{
			get;
		}

		string[] SupportedClipboardFormats
		{
			get;
		}

		DragAndDropFileType[] DragAndDropFileTypes
		{
			get;
		}

		MenuButton[] GetMenuItems(SessionProfile sessionProfile);

		MenuButton[] GetContextMenuItems(MenuContext context);

		RegionBase CreateNew(SessionProfile sessionProfile);
	}

	public class AssemblyInfo
	{
		public readonly string Name;

		public readonly Version Version;

		public readonly Guid Guid;

		public AssemblyInfo(string name, Version version, Guid guid)
		{
			this.Name = name;
			this.Version = version;
			this.Guid = guid;
		}
	}

	public class DragAndDropFileType
	{
	}

	public class FileParsingContext
	{
	}

	public enum MenuButtonBehavior
	{
		SessionEvolutionFirst
	}

	public delegate void ButtonAction(MenuButtonArgs args);

	public class MenuButton
	{
		public readonly string Text;

		public readonly ButtonAction Action;

		public readonly List<MenuButton> Children = new List<MenuButton>();

		public MenuButtonBehavior Behavior;

		public Image Icon;

		public bool Checked;

		public bool Enabled = true;

		public MenuButton(string text)
		{
			this.Text = text;
		}

		public MenuButton(string text, ButtonAction action)
		{
			this.Text = text;
			this.Action = action;
		}

		public void AppendChild(string text, ButtonAction action)
		{
			this.Children.Add(new MenuButton(text, action));
		}

		public void AppendChild(MenuButton button)
		{
			this.Children.Add(button);
		}
	}

	public class MenuButtonArgs
	{
		public RegionBase CurrentRegion;

		public SessionProfile SessionProfile;

		public MenuButton MenuButton;
	}

	public class MenuContext
	{
		public SessionProfile SessionProfile;

		public RegionBase[] CurrentRegions;
	}

	public interface IClipboardManager
	{
		object GetData(string format);
	}

	public class ClipboardManager : IClipboardManager
	{
		public object GetData(string format)
		{
			return Clipboard.GetData(format);
		}
	}

	public class SessionsManager
	{
		public static readonly SessionsManager Current = new SessionsManager();

		public readonly SessionsManager Specifics;

		private SessionsManager()
		{
			this.Specifics = this;
		}

		public IGraphics GraphicsFromNativeCanvas(Graphics graphics)
		{
			return new NativeGraphics(graphics);
		}
	}
}

namespace SMath.Drawing
{
	public interface IGraphics
	{
		Graphics Native
		{
			get;
		}
	}

	internal class NativeGraphics : IGraphics
	{
		private readonly Graphics graphics;

		public NativeGraphics(Graphics graphics)
		{
			this.graphics = graphics;
		}

		public Graphics Native
		{
			get
			{
				return this.graphics;
			}
		}
	}
}
