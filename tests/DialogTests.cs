/*
 * Tests the dialogs that the main window opens. Each test clicks a menu item or toolbar button on
 * the running window, waits for the dialog form to show, and reads or fills the dialog's private
 * controls through AppHost. Any ErrorDialog that appears is answered with OK, and the test waits
 * for it to hide before going on.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace DALNERIO.Tests
{
	public class DialogTests
	{
		[Fact]
		public void RegisterRefusesAWrongCodeThreeTimesThenClosesAndTheProgramStaysUnregistered()
		{
			AppHost.Reset();
			using (var app = AppHost.Start())
			{
				app.Click("registerToolStripMenuItem");
				Registration registration = AppHost.WaitFor<Registration>();
				// The text boxes belong to the window's thread, so they are filled through Invoke.
				registration.Invoke(new Action(() =>
				{
					AppHost.Get<TextBox>(registration, "textBoxName").Text = "user@example.com";
					foreach (string box in new[] { "textBoxCode1", "textBoxCode2", "textBoxCode3", "textBoxCode4", "textBoxCode5" })
						AppHost.Get<TextBox>(registration, box).Text = "1A2B3";
				}));
				// Each of three wrong tries shows a refusal, and the dialog stays open until the
				// third one.
				for (int attempt = 1; attempt <= 3; attempt++)
				{
					Assert.True(registration.Visible);
					// Click does not wait, since OK opens a modal ErrorDialog that must be
					// answered here.
					AppHost.Click(registration, "buttonOK");
					ErrorDialog refusal = AppHost.WaitFor<ErrorDialog>();
					Assert.Contains("registration code is not valid", AppHost.Get<Label>(refusal, "labelMessage").Text);
					AppHost.Answer(refusal, DialogResult.OK);
					AppHost.Until(() => !refusal.Visible);
				}
				AppHost.Until(() => !registration.Visible);
				// After the failed tries the program is still in demo mode, and the Register item
				// is still offered.
				Assert.True(ServiceMonitor.demo);
				Assert.True(app.Do(() => app.Get<ToolStripMenuItem>("registerToolStripMenuItem").Available));
			}
		}

		[Fact]
		public void AboutShowsTheProductAndCloses()
		{
			AppHost.Reset();
			using (var app = AppHost.Start())
			{
				app.Click("menuAbout");
				AboutBox1 about = AppHost.WaitFor<AboutBox1>();
				Assert.Equal("ServiceMonitor", AppHost.Get<Label>(about, "labelProductName").Text);
				Assert.Equal("http://www.vendor.example/servicemonitor/", AppHost.Get<Label>(about, "labelHomePage").Text);
				AppHost.Click(about, "buttonOK");
				AppHost.Until(() => !about.Visible);
			}
		}

		[Fact]
		public void UnregisteredImportFromActiveDirectoryIsNotAvailable()
		{
			AppHost.Reset();
			using (var app = AppHost.Start())
			{
				// The menu item and the toolbar button both give the same refusal.
				foreach (string place in new[] { "importFromActiveDirectoryToolStripMenuItem", "toolStripADImport" })
				{
					app.Click(place);
					ErrorDialog message = AppHost.WaitFor<ErrorDialog>();
					Assert.Contains("not available in the unregistered version", AppHost.Get<Label>(message, "labelMessage").Text);
					AppHost.Answer(message, DialogResult.OK);
					AppHost.Until(() => !message.Visible);
				}
			}
		}
	}
}
