/*
 * Tests the alert paths of the running window. Each test resets the registry and data file through
 * AppHost.Reset, starts the window, then either makes a real test of all hosts find a stopped
 * service or calls the window's private delivery methods by reflection with a list of alerts. It
 * then checks what arrived: mails at the local SmtpServer, lines written by a shell script used as
 * the alert command, the balloon text, host events and the event log. Hosts are added to
 * ServiceMonitor.serviceMonitorHosts only after Start, because AppHost.Launch clears that list.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace DALNERIO.Tests
{
	public class AlertTests
	{
		/// <summary>
		/// An alert command that appends its arguments, one run a line, to a file
		/// </summary>
		public static string Command(out string output)
		{
			// A new GUID-named folder on each call keeps one test's runs from mixing with
			// another's.
			string folder = Path.Combine(Path.GetTempPath(), "servicemonitor-command-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			output = Path.Combine(folder, "runs");
			string script = Path.Combine(folder, "alert.sh");
			// Each run of the script appends one line: all its arguments joined by single spaces.
			File.WriteAllText(script, "#!/bin/sh\necho \"$*\" >> " + output + "\n");
			// The command is run directly, so it must be executable before this method returns,
			// hence the wait.
			System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
			return script;
		}

		public static string[] Runs(string output)
		{
			// No file yet means no run yet, so polling with Until gets zero lines rather than an
			// exception.
			return File.Exists(output) ? File.ReadAllLines(output) : new string[0];
		}

		static object HostAlert(string host, string kind)
		{
			Type type = typeof(Alert).Assembly.GetType("DALNERIO.HostAlert");
			// The kind must be a member name of the nested HostAlertType enum, such as "HostDown"
			// or "HostNotResponding".
			return Activator.CreateInstance(type, host, Enum.Parse(type.GetNestedType("HostAlertType"), kind));
		}

		static void Deliver(AppHost app, string method, params object[] alerts)
		{
			// MethodInfo.Invoke runs the private method on the test thread, not the window's
			// thread, with the alerts wrapped in an ArrayList.
			typeof(ServiceMonitor).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app.Window, new object[] { new ArrayList(alerts) });
		}

		static ServiceAlert Stopped(string host, string service)
		{
			return new ServiceAlert(host, service, ServiceAlert.ServiceState.Stopped);
		}

		[Fact]
		public void AStoppedServiceIsMailedRunsTheCommandShowsTheBalloonAndIsLogged()
		{
			string output;
			string command = Command(out output);
			using (SmtpServer smtp = new SmtpServer())
			{
				var key = AppHost.Reset();
				key.SetValue("SMTPPort", smtp.Port);
				key.SetValue("DefaultAlertEmailTo", "ops@example.com");
				key.SetValue("DefaultAlertUseCommand", true);
				key.SetValue("DefaultAlertCommand", command);
				// The asserted run line traces the placeholders: %h is localhost, %s is Print
				// Spooler, %t is "has stopped" and %a is the whole alert text.
				key.SetValue("DefaultAlertCommandParameters", "%h;%s;%t;%a");
				key.SetValue("AlertUseBalloon", true);
				AppHost.Machine("localhost", HostTests.Services);
				AppHost.Save(HostTests.Baseline("localhost"));
				using (var app = AppHost.Start())
				{
					// The machine file changes only after the window is up, so the test run finds
					// Spooler stopped against the saved baseline.
					AppHost.Machine("localhost", HostTests.Change("Spooler | Print Spooler | Stopped"));
					app.Click("menuActionTestAll");
					var balloon = AppHost.WaitFor("BalloonWindow");
					Assert.Equal("'Print Spooler' has stopped on localhost", AppHost.Get<string>(balloon, "text"));
					// The command finishes on its own schedule, so its line is polled for.
					AppHost.Until(() => Runs(output).Length == 1);
					// the command line is split as a shell would, so the quotes of the alert text go
					Assert.Equal("localhost;Print Spooler;has stopped;Print Spooler has stopped on localhost", Runs(output)[0]);
					string mail = Assert.Single(smtp.Mails());
					Assert.Contains("To: ops@example.com", mail);
					Assert.Contains("localhost 'Print Spooler' has stopped", mail);
					// the host's own events come last
					Host host = (Host)ServiceMonitor.serviceMonitorHosts[0];
					AppHost.Until(() => host.Events.Count == 1);
					Assert.Contains("'Print Spooler' has stopped", (string)host.Events[0]);
					Assert.Contains("localhost : 'Print Spooler' has stopped", AppHost.EventLog());
				}
			}
		}

		[Fact]
		public void MergeSendsOneMailPerHostAndWithoutItOnePerAlertToTheHostsOwnAddressOrTheDefault()
		{
			using (SmtpServer smtp = new SmtpServer())
			{
				AppHost.Reset().SetValue("SMTPPort", smtp.Port);
				using (var app = AppHost.Start())
				{
					ServiceMonitor.defaultAlertEmailTo = "ops@example.com";
					ServiceMonitor.serviceMonitorHosts.Add(new Host { HostName = "a" });
					ServiceMonitor.serviceMonitorHosts.Add(new Host { HostName = "b", AlertUseDefaults = false, AlertUseEmail = true, AlertEmailTo = "b-owner@example.com" });
					// Host a uses the defaults and b has its own address, so merging gives 2 mails
					// and separate delivery gives 3.
					object[] alerts = { Stopped("a", "One"), Stopped("a", "Two"), Stopped("b", "Three") };

					Deliver(app, "SendHostEmailAlerts", alerts);
					string[] merged = smtp.Mails();
					Assert.Equal(2, merged.Length);
					Assert.Contains(merged, mail => mail.Contains("To: ops@example.com") && mail.Contains("a 'One' has stopped") && mail.Contains("a 'Two' has stopped"));
					Assert.Contains(merged, mail => mail.Contains("To: b-owner@example.com") && mail.Contains("b 'Three' has stopped"));

					Deliver(app, "SendServiceEmailAlerts", alerts);
					// Mails keep piling up across both deliveries, so the two merged mails are
					// filtered out first.
					string[] each = smtp.Mails().Where(mail => !merged.Contains(mail)).ToArray();
					Assert.Equal(3, each.Length);
					Assert.Contains(each, mail => mail.Contains("To: ops@example.com") && mail.Contains("a 'One' has stopped") && !mail.Contains("'Two'"));
					Assert.Contains(each, mail => mail.Contains("To: ops@example.com") && mail.Contains("a 'Two' has stopped") && !mail.Contains("'One'"));
					Assert.Contains(each, mail => mail.Contains("To: b-owner@example.com") && mail.Contains("b 'Three' has stopped"));
				}
			}
		}

		[Fact]
		public void AHostThatIsDownIsNotMailedButOneThatStopsAnsweringIs()
		{
			using (SmtpServer smtp = new SmtpServer())
			{
				AppHost.Reset().SetValue("SMTPPort", smtp.Port);
				using (var app = AppHost.Start())
				{
					ServiceMonitor.defaultAlertEmailTo = "ops@example.com";
					ServiceMonitor.serviceMonitorHosts.Add(new Host { HostName = "a" });
					Deliver(app, "SendHostEmailAlerts", HostAlert("a", "HostDown"));
					Deliver(app, "SendServiceEmailAlerts", HostAlert("a", "HostDown"));
					// HostDown sends nothing from either method, while HostNotResponding sends one
					// mail from each, giving 2.
					Assert.Empty(smtp.Mails());
					Deliver(app, "SendHostEmailAlerts", HostAlert("a", "HostNotResponding"));
					Deliver(app, "SendServiceEmailAlerts", HostAlert("a", "HostNotResponding"));
					Assert.Equal(2, smtp.Mails().Length);
					Assert.All(smtp.Mails(), mail => Assert.Contains("a is not responding", mail));
				}
			}
		}

		[Fact]
		public void ServiceAlertsAndHostDownRunTheDefaultOrTheHostsOwnCommand()
		{
			string output;
			string command = Command(out output);
			AppHost.Reset();
			using (var app = AppHost.Start())
			{
				ServiceMonitor.defaultAlertCommand = command;
				ServiceMonitor.defaultAlertCommandParameters = "default %h %t";
				ServiceMonitor.serviceMonitorHosts.Add(new Host { HostName = "a" });
				ServiceMonitor.serviceMonitorHosts.Add(new Host { HostName = "own", AlertUseDefaults = false, AlertUseCommand = true, AlertCommand = command, AlertCommandParameters = "own %h %s" });
				ServiceMonitor.serviceMonitorHosts.Add(new Host { HostName = "none", AlertUseDefaults = false, AlertCommand = command, AlertCommandParameters = "none" });
				// Only three of the five alerts run the command: HostDown runs nothing, and host
				// "none" turns off the defaults without turning on its own command.
				Deliver(app, "RunAlertCommands", HostAlert("a", "HostNotResponding"), HostAlert("a", "HostDown"), Stopped("a", "One"), Stopped("own", "Two"), Stopped("none", "Three"));
				AppHost.Until(() => Runs(output).Length == 3);
				// The short wait lets any unexpected fourth run arrive before the lines are read.
				System.Threading.Thread.Sleep(500);
				string[] runs = Runs(output);
				// Runs can finish in any order, so the lines are sorted before comparing.
				Array.Sort(runs);
				Assert.Equal(new[] { "default a has stopped", "default a is not responding", "own own Two" }, runs);
			}
		}
	}
}
