/*
 * Opens the Options dialog from the toolbar and checks three things: it shows the stored settings,
 * OK writes changed settings to the registry key at ServiceMonitor.regPath for the next start, and
 * Cancel writes nothing. Edits are made on the dialog's thread through Invoke before OK or Cancel
 * is clicked.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DALNERIO.Tests
{
	public class OptionsTests
	{
		static Options Open(AppHost app)
		{
			app.Click("toolStripButtonOptions");
			return AppHost.WaitFor<Options>();
		}

		[Fact]
		public void OptionsShowsTheStoredSettingsAndOkWritesThemForTheNextStart()
		{
			AppHost.Reset().SetValue("PollInterval", 45);
			using (var app = AppHost.Start())
			{
				Options options = Open(app);
				options.Invoke(new Action(() =>
				{
					Assert.Equal(45, AppHost.Get<NumericUpDown>(options, "numericUpDownPollInterval").Value);
					Assert.Equal("127.0.0.1", AppHost.Get<TextBox>(options, "textBoxSMTPServer").Text);
					Assert.Contains("Windows Installer", AppHost.Get<ListBox>(options, "listBoxExclusions").Items.Cast<string>());
					AppHost.Get<NumericUpDown>(options, "numericUpDownPollInterval").Value = 30;
					AppHost.Get<TextBox>(options, "textBoxSMTPServer").Text = "mail.example.com";
					AppHost.Get<TextBox>(options, "textBoxSMTPPassword").Text = "s3cret";
					AppHost.Get<CheckBox>(options, "checkBoxEnableScheduledTests").Checked = true;
					AppHost.Get<ListBox>(options, "listBoxExclusions").Items.Clear();
					// The exclusions tab, index 4, is selected before an exclusion is typed and
					// added.
					AppHost.Get<TabControl>(options, "tabControlOptions").SelectedIndex = 4;
					AppHost.Get<TextBox>(options, "textBoxExclusion").Text = "Themes";
					AppHost.Get<Button>(options, "buttonAdd").PerformClick();
				}));
				AppHost.Click(options, "buttonOK");
				AppHost.Until(() => !options.Visible);
				// the main window applies the scheduled tests on return
				Assert.True(app.Do(() => app.Get<Timer>("timerTestHosts").Enabled && app.Get<ToolStripButton>("toolStripButtonPause").Checked));

				RegistryKey key = Registry.CurrentUser.OpenSubKey(ServiceMonitor.regPath);
				// PollInterval is written as a number, and globalExclusions as a string array
				// holding only Themes because the list was cleared first.
				Assert.Equal(30, key.GetValue("PollInterval"));
				Assert.Equal(new[] { "Themes" }, key.GetValue("globalExclusions"));
				// The password is stored as bytes whose Base64 text does not contain it, and the
				// next start reads it back as the same text.
				Assert.DoesNotContain("s3cret", Convert.ToBase64String((byte[])key.GetValue("SMTPPassword")));
			}
			using (var app = AppHost.Start())
			{
				Assert.Equal(30, ServiceMonitor.pollInterval);
				Assert.Equal("mail.example.com", ServiceMonitor.SMTPServer);
				Assert.Equal("s3cret", ServiceMonitor.SMTPPassword);
				Assert.True(ServiceMonitor.enableScheduledTests);
				Assert.Equal(new ArrayList { "Themes" }, ServiceMonitor.globalExclusions);
			}
		}

		[Fact]
		public void CancelWritesNothing()
		{
			AppHost.Reset().SetValue("PollInterval", 45);
			using (var app = AppHost.Start())
			{
				Options options = Open(app);
				options.Invoke(new Action(() => AppHost.Get<NumericUpDown>(options, "numericUpDownPollInterval").Value = 30));
				AppHost.Click(options, "buttonCancel");
				AppHost.Until(() => !options.Visible);
				// Cancel leaves both the in-memory value and the registry at 45 and writes no
				// SMTPPassword.
				Assert.Equal(45, ServiceMonitor.pollInterval);
				Assert.Equal(45, Registry.CurrentUser.OpenSubKey(ServiceMonitor.regPath).GetValue("PollInterval"));
				Assert.Null(Registry.CurrentUser.OpenSubKey(ServiceMonitor.regPath).GetValue("SMTPPassword"));
			}
		}
	}
}
