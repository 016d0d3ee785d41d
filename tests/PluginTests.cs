/*
 * Tests the plug-in as the host uses it: its declared dependency and tag name, its one Insert
 * button whose action hands back a new frame, the context items for a frame, and string lookup in
 * the host's language.
 */
using System;
using SMath.Manager;
using Xunit;

namespace SnapshotRegion.Tests
{
	public class PluginTests
	{
		[Fact]
		public void HostLoadsThePlugin()
		{
			IPluginCustomRegion plugin = new Implementer();
			plugin.Initialize();
			Assert.Equal(new Version(0, 98), plugin.Dependences[0].Version);
			Assert.Equal(new Guid("a37cba83-b69c-4c71-9992-55ff666763bd"), plugin.Dependences[0].Guid);
			Assert.Equal("snapshot", plugin.TagName);
			SessionProfile profile = new SessionProfile("ENG");
			MenuButton button = Assert.Single(plugin.GetMenuItems(profile));
			Assert.NotNull(button.Icon);
			MenuButtonArgs args = new MenuButtonArgs { SessionProfile = profile, MenuButton = button };
			// The action has to set CurrentRegion on the args it gets, because Program.Item adds a
			// region only when that field has changed.
			button.Action(args);
			Assert.IsType<SnapshotRegion>(args.CurrentRegion);
		}

		[Fact]
		public void KeepTheTileFlipsAndExportIsEnabledOnlyForAnEvaluatedTaggedFrame()
		{
			Sheet sheet = new Sheet();
			SnapshotRegion frame = sheet.Frame(0, 0, "\"plot\"");
			// Run returns the item it clicked, which is checked after the first click. A menu
			// built again afterwards must show the flag as well.
			Assert.True(sheet.Run(frame, "Keep the tile").Checked);
			Assert.True(frame.ExportCanvasTile);
			Assert.True(sheet.MenuOf(frame)[0].Checked);
			Assert.False(sheet.Run(frame, "Keep the tile").Checked);
			Assert.False(frame.ExportCanvasTile);
			Assert.True(sheet.MenuOf(frame)[1].Enabled);
			// Export is enabled for an evaluable frame with a tag. It is disabled for a # frame
			// without one, and disabled once Evaluable is false.
			Assert.False(sheet.MenuOf(sheet.Frame(0, 200, "#"))[1].Enabled);
			frame.Evaluable = false;
			Assert.False(sheet.MenuOf(frame)[1].Enabled);
		}

		[Fact]
		public void TheHostsLanguageGetsItsStringsAndAMissingOneFallsBackToEnglish()
		{
			Assert.Equal("Mit Linienraster", Translator.GetString("ContextMenu_Tile", new SessionProfile("GER")));
			// A string that SPA lacks comes back in English.
			Assert.Equal("Copy to clipboard", Translator.GetString("ContextMenu_Set_4", new SessionProfile("SPA")));
		}
	}
}
