using System.Collections;
using System.Windows.Forms;
using Xunit;

namespace DALNERIO.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartReadsTheSettingsAndTheHostsAndShowsTheWindowUnregistered()
		{
			var key = AppHost.Reset();
			key.SetValue("PollInterval", 77);
			key.SetValue("DefaultAlertEmailTo", "ops@example.com");
			key.SetValue("globalExclusions", new[] { "Themes" });
			AppHost.Save(new Host { HostName = "saved-host" });

			using (var app = AppHost.Start())
			{
				Assert.Equal(77, ServiceMonitor.pollInterval);
				Assert.Equal("ops@example.com", ServiceMonitor.defaultAlertEmailTo);
				Assert.Equal(new ArrayList { "Themes" }, ServiceMonitor.globalExclusions);
				Assert.True(ServiceMonitor.demo);
				Assert.Equal(new[] { "saved-host" }, app.ListedHosts());
				Assert.True(app.Do(() => app.Get<ToolStripMenuItem>("registerToolStripMenuItem").Available));
				Assert.Equal("Paused", app.Do(() => app.Get<StatusBarPanel>("statusBarPanelInterval").Text));
			}
		}
	}
}
