/*
 * Tests a monitored host through the New Host wizard and the main window, and by calling
 * Host.PerformTest directly. Services is the baseline machine. Change alters that baseline by
 * replacing or removing one line, and the result goes to AppHost.Machine. Baseline runs a first
 * test so that later tests compare against a recorded state. Texts folds the alerts that
 * PerformTest returns into one string, so a whole sequence of alerts is compared at once. Several
 * tests start the program again to check that changes were kept in the data file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DALNERIO.Tests
{
	public class HostTests
	{
		/// <summary>
		/// Each line is 'name | display name | state'; Change matches a line by its name followed
		/// by a space.
		/// </summary>
		public static readonly string[] Services = { "Spooler | Print Spooler | Running", "W32Time | Windows Time | Running", "Themes | Themes | Stopped", "BITS | Background Intelligent Transfer Service | Running" };

		/// <summary>
		/// A host whose first test has recorded the services of its machine
		/// </summary>
		public static Host Baseline(string name)
		{
			Host host = new Host { HostName = name };
			// This is the recording run; the tests below pass false and check the alerts it
			// returns.
			host.PerformTest(true);
			return host;
		}

		/// <summary>
		/// The alerts' texts, a host alert's with its kind before it
		/// </summary>
		public static string Texts(ArrayList alerts)
		{
			ArrayList texts = new ArrayList();
			foreach (object alert in alerts)
			{
				PropertyInfo kind = alert.GetType().GetProperty("Alert");
				texts.Add((kind != null ? kind.GetValue(alert) + " " : "") + alert.GetType().GetProperty("EmailAlertText").GetValue(alert));
			}
			// Alerts are joined with ' / ', and a list with no alerts gives an empty string.
			return string.Join(" / ", (string[])texts.ToArray(typeof(string)));
		}

		/// <summary>
		/// The services with one line changed: a line starting with - removes that service
		/// </summary>
		public static string[] Change(string change)
		{
			List<string> lines = new List<string>(Services);
			// The key is the change's first word with any leading '-' dropped, plus a space. So
			// 'Themes | Themes | Running' removes the old Themes line and '-Spooler' removes the
			// Spooler line, while 'Spoo' would match nothing.
			lines.RemoveAll(line => line.StartsWith(change.TrimStart('-').Split(' ')[0] + " "));
			// A replacement goes to the end of the list, and a new name such as 'New | New Service
			// | Running' is simply added.
			if (!change.StartsWith("-")) lines.Add(change);
			return lines.ToArray();
		}

		[Fact]
		public void NewHostWizardAddsTheHostWithTheUncheckedServicesExcluded()
		{
			AppHost.Reset();
			AppHost.Machine("localhost", Services);
			using (var app = AppHost.Start())
			{
				// A global exclusion added after start keeps Background Intelligent Transfer
				// Service out of the wizard's list, which shows the other three in display-name
				// order.
				ServiceMonitor.globalExclusions.Add("Background Intelligent Transfer Service");
				app.Click("menuFileNew");
				NewHostWizard wizard = AppHost.WaitFor<NewHostWizard>();
				wizard.Invoke(new Action(() => AppHost.Get<TextBox>(wizard, "textBoxHost").Text = "localhost"));
				AppHost.Click(wizard, "buttonNext");
				CheckedListBox services = AppHost.Get<CheckedListBox>(wizard, "checkedListBoxServices");
				// The services list is shown only after the wizard has queried the machine, so the
				// test waits for it, reading Visible on the wizard's thread.
				AppHost.Until(() => (bool)wizard.Invoke(new Func<bool>(() => services.Visible)));
				wizard.Invoke(new Action(() =>
				{
					Assert.Equal(new[] { "Print Spooler", "Themes", "Windows Time" }, new ArrayList(services.Items).ToArray());
					// Unchecking Themes is what puts it in the new host's exclusions.
					services.SetItemChecked(services.Items.IndexOf("Themes"), false);
				}));
				AppHost.Click(wizard, "buttonNext");
				AppHost.Until(() => app.ListedHosts().Length == 1);

				Host added = (Host)ServiceMonitor.serviceMonitorHosts[0];
				Assert.Equal("localhost", added.HostName);
				Assert.Equal(new ArrayList { "Themes" }, added.ServiceExclusions);
				// Adding the host writes the data file at once, and the second start reads it
				// back.
				Assert.True(File.Exists(AppHost.DataFile));
			}
			using (var app = AppHost.Start())
			{
				Assert.Equal(new[] { "localhost" }, app.ListedHosts());
				Assert.Equal(new ArrayList { "Themes" }, ((Host)ServiceMonitor.serviceMonitorHosts[0]).ServiceExclusions);
			}
		}

		[Theory]
		[InlineData("no-such-host.invalid", "Unable to connect")]
		[InlineData("localhost", "already being monitored")]
		[InlineData("127.0.0.5", "An unknown error was reported")]
		[InlineData("127.0.0.6", "Unable to query any services")]
		public void NewHostWizardShowsWhyAHostCannotBeAdded(string name, string reason)
		{
			AppHost.Reset();
			AppHost.Machine("localhost", Services);
			AppHost.Machine("127.0.0.6", "# a machine with no services");
			using (var app = AppHost.Start())
			{
				// Putting localhost straight into the list makes it the case of a host that is
				// already monitored.
				ServiceMonitor.serviceMonitorHosts.Add(AppHost.Named("localhost"));
				app.Click("toolStripButtonNew");
				NewHostWizard wizard = AppHost.WaitFor<NewHostWizard>();
				wizard.Invoke(new Action(() => AppHost.Get<TextBox>(wizard, "textBoxHost").Text = name));
				AppHost.Click(wizard, "buttonNext");
				// label1 carries the reason and label0 the sentence naming the host; after Cancel
				// the list still holds just the one host.
				Label why = AppHost.Get<Label>(wizard, "label1");
				AppHost.Until(() => (bool)wizard.Invoke(new Func<bool>(() => why.Visible)));
				Assert.Contains(reason, (string)wizard.Invoke(new Func<string>(() => why.Text)));
				Assert.Contains("not able to add the host '" + name + "'", (string)wizard.Invoke(new Func<string>(() => AppHost.Get<Label>(wizard, "label0").Text)));
				AppHost.Click(wizard, "buttonCancel");
				AppHost.Until(() => !wizard.Visible);
				Assert.Single(ServiceMonitor.serviceMonitorHosts);
			}
		}

		[Fact]
		public void UnregisteredTheSixthHostIsRefused()
		{
			AppHost.Reset();
			using (var app = AppHost.Start())
			{
				// Five hosts added straight to the list reach the limit, so New shows a message
				// instead of the wizard and no host is added.
				for (int i = 1; i <= 5; i++) ServiceMonitor.serviceMonitorHosts.Add(new Host { HostName = "host" + i });
				app.Click("menuFileNew");
				Form message = AppHost.WaitFor("MessageBoxForm");
				Assert.Contains("only allow a total of 5 hosts", AppHost.Get<string>(message, "msgbox_text"));
				AppHost.Answer(message, DialogResult.OK);
				Assert.Equal(5, ServiceMonitor.serviceMonitorHosts.Count);
			}
		}

		[Fact]
		public void TestSelectedAlertsOnAStoppedServiceAndKeepsTheResult()
		{
			AppHost.Reset();
			AppHost.Machine("localhost", Services);
			AppHost.Save(Baseline("localhost"));
			using (var app = AppHost.Start())
			{
				Host host = (Host)ServiceMonitor.serviceMonitorHosts[0];
				string lastCheck = host.LastCheck;
				AppHost.Machine("localhost", Change("Spooler | Print Spooler | Stopped"));
				// The pause gives the new LastCheck text the chance to differ from the baseline's.
				Thread.Sleep(1000);
				app.Select("localhost");
				app.Click("toolStripButtonTestSelected");
				// Image 0 is the alert icon; the other tests use 1 for a host that is not
				// responding, 2 for a clear host and 3 for a suspended one.
				AppHost.Until(() => app.Icon("localhost") == 0);
				Assert.NotEqual(lastCheck, host.LastCheck);
				// The third column of the host's row shows the same LastCheck text.
				Assert.Equal(host.LastCheck, app.Do(() => app.Get<ListView>("listViewMain").Items[0].SubItems[2].Text));
				// A test that finds a change sets LastChange to its own check time.
				Assert.Equal(host.LastChange, host.LastCheck);
				Assert.Contains("'Print Spooler' has stopped", (string)Assert.Single(host.Events));
				Assert.Contains("localhost : 'Print Spooler' has stopped", AppHost.EventLog());
			}
			using (var app = AppHost.Start())
			{
				// The event and the alert icon survive a restart.
				Assert.Single(((Host)ServiceMonitor.serviceMonitorHosts[0]).Events);
				Assert.Equal(0, app.Icon("localhost"));
			}
		}

		[Fact]
		public void TestAllTestsEveryHostAndShowsWhichChangedAndWhichIsSilent()
		{
			AppHost.Reset();
			AppHost.Machine("127.0.0.2", Services);
			AppHost.Machine("127.0.0.3", Services);
			AppHost.Save(Baseline("127.0.0.2"), Baseline("127.0.0.3"));
			using (var app = AppHost.Start())
			using (AppHost.Silence("127.0.0.3"))
			{
				AppHost.Machine("127.0.0.2", Change("Themes | Themes | Running"));
				app.Click("toolStripButtonTestAll");
				// Icon 1 marks the silent host, and icon 0 marks the host whose Themes service
				// started.
				AppHost.Until(() => app.Icon("127.0.0.3") == 1);
				Assert.Equal(0, app.Icon("127.0.0.2"));
				Assert.Contains("127.0.0.2 : 'Themes' has started", AppHost.EventLog());
				Assert.Contains("127.0.0.3 is not responding", AppHost.EventLog());
			}
		}

		[Theory]
		[InlineData("Spooler | Print Spooler | Stopped", "localhost 'Print Spooler' has stopped")]
		[InlineData("Themes | Themes | Running", "localhost 'Themes' has started")]
		[InlineData("Spooler | Print Spooler | Paused", "localhost 'Print Spooler' has paused")]
		[InlineData("New | New Service | Running", "localhost 'New Service' has been installed / localhost 'New Service' has started")]
		[InlineData("New | New Service | Stopped", "localhost 'New Service' has been installed")]
		[InlineData("-Spooler", "localhost 'Print Spooler' has stopped / localhost 'Print Spooler' has been deleted")]
		[InlineData("-Themes", "localhost 'Themes' has been deleted")]
		[InlineData("W32Time | Windows Time | Stopped", "")]
		[InlineData("BITS | Background Intelligent Transfer Service | Stopped", "")]
		public void ATestAlertsOnEachChangeOfAServiceThatIsNotExcluded(string change, string alerts)
		{
			AppHost.Reset();
			// The global exclusion is given in lower case, yet the BITS case below gives no alert,
			// so the match ignores case.
			ServiceMonitor.globalExclusions.Clear();
			ServiceMonitor.globalExclusions.Add("background intelligent transfer service");
			AppHost.Machine("localhost", Services);
			Host host = Baseline("localhost");
			// This host's own exclusion of Windows Time makes the second-to-last case silent.
			host.ServiceExclusions.Add("Windows Time");
			AppHost.Machine("localhost", Change(change));
			// One change can give two alerts. A new running service is installed and then started,
			// and a removed running service is stopped and then deleted, so '-Spooler' gives both
			// joined by ' / '.
			Assert.Equal(alerts, Texts(host.PerformTest(false)));
			Assert.Equal(alerts != "", host.AlertState);
			// A second test with nothing new gives no alerts, so each change is reported once.
			Assert.Equal("", Texts(host.PerformTest(false)));
		}

		[Fact]
		public void AHostThatFallsSilentIsReportedOnceAtEachOutage()
		{
			AppHost.Reset();
			AppHost.Machine("127.0.0.4", Services);
			Host host = Baseline("127.0.0.4");
			// other ICMP traffic reaches the machine all the while: loopback's answers to UDP sent to a closed port
			bool done = false;
			// Every 10 ms until done is set, one byte goes to port 9 on loopback.
			Thread traffic = new Thread(() => { using (var udp = new System.Net.Sockets.UdpClient()) while (!done) { udp.Send(new byte[1], 1, "127.0.0.1", 9); Thread.Sleep(10); } });
			traffic.Start();
			try
			{
				for (int outage = 0; outage < 2; outage++)
				{
					using (AppHost.Silence("127.0.0.4"))
					{
						// The first failed test of an outage gives HostNotResponding and the next
						// gives HostDown, with LastChange kept from the first. The second pass of
						// the loop gives the same pair, so the sequence starts over after the host
						// answers again.
						Assert.Equal("HostNotResponding 127.0.0.4 is not responding", Texts(host.PerformTest(false)));
						string lastChange = host.LastChange;
						Thread.Sleep(1000);
						Assert.Equal("HostDown 127.0.0.4 is not responding", Texts(host.PerformTest(false)));
						Assert.Equal(lastChange, host.LastChange);
						Assert.True(host.Unreachable);
					}
					// Once the host answers again, no alert is given and Unreachable clears.
					Assert.Equal("", Texts(host.PerformTest(false)));
					Assert.False(host.Unreachable);
				}
			}
			finally
			{
				// The traffic thread is stopped and joined even when an assertion fails.
				done = true;
				traffic.Join();
			}
		}

		[Fact]
		public void AHostThatCannotBeResolvedOrQueriedGivesOneHostAlert()
		{
			AppHost.Reset();
			// Each failure gives one host alert whose kind names the case: a name that does not
			// resolve, a machine with no valid response, and a silent one.
			Assert.Equal("DoesNotResolve no-such-host.invalid could not be resolved", Texts(new Host { HostName = "no-such-host.invalid" }.PerformTest(false)));
			Host host = new Host { HostName = "127.0.0.5" };
			Assert.Equal("OtherError 127.0.0.5 did not give a valid response", Texts(host.PerformTest(false)));
			Assert.Contains("An exception occurred when testing the host '127.0.0.5", AppHost.EventLog());
			using (AppHost.Silence("127.0.0.6", "OUTPUT"))
			{
				Assert.Equal("HostNotResponding 127.0.0.6 is not responding", Texts(new Host { HostName = "127.0.0.6" }.PerformTest(false)));
			}
		}
	}
}
