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
			button.Action(args);
			Assert.IsType<SnapshotRegion>(args.CurrentRegion);
		}
	}
}
