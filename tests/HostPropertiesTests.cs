/*
 * Drives the host Properties dialog of a running program. Open selects localhost, clicks the
 * Properties menu item and waits for the dialog, and Get reaches the dialog's controls by field
 * name. Both tests change controls on the dialog's own thread through Invoke, then click a button
 * and wait for the dialog to hide. The first test confirms with OK and starts the program a second
 * time to check that the host kept one service exclusion and its own mail and command alerts. The
 * second test cancels and checks that none of its edits reached the host.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DALNERIO.Tests
{
	public class HostPropertiesTests
	{
		static HostProperties Open(AppHost app)
		{
			app.Select("localhost");
			app.Click("menuActionProperties");
			return AppHost.WaitFor<HostProperties>();
		}

		static T Get<T>(HostProperties properties, string field)
		{
			return AppHost.Get<T>(properties, field);
		}

		[Fact]
		public void PropertiesExcludeAServiceAndGiveTheHostItsOwnMailAndCommand()
		{
			string output;
			// AlertTests.Command also fills output, which AlertTests.Runs reads back after the
			// test-all below.
			string command = AlertTests.Command(out output);
			using (SmtpServer smtp = new SmtpServer())
			{
				// The settings key that Reset returns gets the local SMTP server's port before the
				// program starts.
				AppHost.Reset().SetValue("SMTPPort", smtp.Port);
				AppHost.Machine("localhost", HostTests.Services);
				Host saved = HostTests.Baseline("localhost");
				// A stored event lets the dialog's event list be checked.
				saved.Events.Add("an earlier alert");
				AppHost.Save(saved);
				using (var app = AppHost.Start())
				{
					HostProperties properties = Open(app);
					properties.Invoke(new Action(() =>
					{
						Assert.Equal(new[] { "an earlier alert" }, Get<ListBox>(properties, "listBoxEvents").Items.Cast<string>());
						CheckedListBox services = Get<CheckedListBox>(properties, "checkedListBoxServices");
						// Three of the four lines in HostTests.Services are listed, sorted by
						// display name, and all start checked; unchecking one is what excludes it.
						Assert.Equal(new[] { "Print Spooler", "Themes", "Windows Time" }, services.Items.Cast<string>());
						Assert.Equal(3, services.CheckedItems.Count);
						services.SetItemChecked(services.Items.IndexOf("Print Spooler"), false);
						Get<CheckBox>(properties, "checkBoxAlertUseDefaults").Checked = false;
						Get<CheckBox>(properties, "checkBoxAlertUseEmail").Checked = true;
						Get<TextBox>(properties, "textBoxAlertEmailTo").Text = "owner@example.com";
						Get<CheckBox>(properties, "checkBoxAlertUseCommand").Checked = true;
						Get<TextBox>(properties, "textBoxAlertCommand").Text = command;
						// The parameters '%h %s' come back from the run below as 'localhost
						// Themes', the host and then the service.
						Get<TextBox>(properties, "textBoxAlertCommandParameters").Text = "%h %s";
					}));
					AppHost.Click(properties, "buttonOK");
					AppHost.Until(() => !properties.Visible);
				}
				using (var app = AppHost.Start())
				{
					Host host = (Host)ServiceMonitor.serviceMonitorHosts[0];
					Assert.Equal(new ArrayList { "Print Spooler" }, host.ServiceExclusions);
					// Print Spooler stops and Themes starts, so there are two changes but only
					// Themes is not excluded.
					AppHost.Machine("localhost", "Spooler | Print Spooler | Stopped", "W32Time | Windows Time | Running", "Themes | Themes | Running");
					app.Click("menuActionTestAll");
					AppHost.Until(() => AlertTests.Runs(output).Length == 1);
					Assert.Equal("localhost Themes", AlertTests.Runs(output)[0]);
					string mail = Assert.Single(smtp.Mails());
					Assert.Contains("To: owner@example.com", mail);
					Assert.Contains("localhost 'Themes' has started", mail);
					// The mail goes to the host's own address instead of the default and says
					// nothing of the excluded service.
					Assert.DoesNotContain("Print Spooler", mail);
				}
			}
		}

		[Fact]
		public void CancelLeavesTheHostAsItWas()
		{
			AppHost.Reset();
			AppHost.Machine("localhost", HostTests.Services);
			AppHost.Save(HostTests.Baseline("localhost"));
			using (var app = AppHost.Start())
			{
				HostProperties properties = Open(app);
				properties.Invoke(new Action(() =>
				{
					Get<TextBox>(properties, "textBoxComment").Text = "changed";
					Get<CheckBox>(properties, "checkBoxSuspended").Checked = true;
					Get<CheckedListBox>(properties, "checkedListBoxServices").SetItemChecked(0, false);
				}));
				AppHost.Click(properties, "buttonCancel");
				AppHost.Until(() => !properties.Visible);
				// The host is read right after the dialog hides, and it shows none of the edits
				// made before Cancel.
				Host host = (Host)ServiceMonitor.serviceMonitorHosts[0];
				Assert.Equal("", host.Comment);
				Assert.False(host.Suspended);
				Assert.Empty(host.ServiceExclusions);
			}
		}
	}
}
