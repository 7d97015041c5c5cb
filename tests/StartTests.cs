/*
 * Tests that startup loads stored settings and saved hosts into ServiceMonitor's static fields and
 * shows the window in unregistered form, and that an unregistered start with too many hosts is
 * refused. Each test begins with AppHost.Reset and saves its data before the app starts.
 */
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
			// The string array stored here is expected back as an ArrayList with the same single
			// entry.
			key.SetValue("globalExclusions", new[] { "Themes" });
			AppHost.Save(AppHost.Named("saved-host"));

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

		[Fact]
		public void UnregisteredADataFileOfMoreThanFiveHostsIsRefusedAndTheListEmptied()
		{
			AppHost.Reset();
			// Six hosts is one more than the five the unregistered limit allows.
			AppHost.Save(AppHost.Named("h1"), AppHost.Named("h2"), AppHost.Named("h3"), AppHost.Named("h4"), AppHost.Named("h5"), AppHost.Named("h6"));
			using (var app = AppHost.Launch())
			{
				ErrorDialog refusal = AppHost.WaitFor<ErrorDialog>();
				Assert.Contains("more hosts than the unregistered version", AppHost.Get<Label>(refusal, "labelMessage").Text);
				Assert.Empty(ServiceMonitor.serviceMonitorHosts);
				// The dialog is answered and hidden before the app is disposed.
				AppHost.Answer(refusal, DialogResult.OK);
				AppHost.Until(() => !refusal.Visible);
			}
		}
	}
}
