/*
 * Runs the main window and checks its commands: scheduled tests and their pause, delete, suspend,
 * clear warning, views and sorting, the homepage, the tray and exit. Status reads the interval
 * panel of the status bar. Handle calls a private ServiceMonitor event handler by reflection, with
 * the list view as sender. AlertedHost builds a host in alert and Listed finds a host by name.
 * Window work goes through app.Do, and the last test drives a separate program process with X
 * tools, which EndsCleanly then checks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DALNERIO.Tests
{
	public class MainWindowTests
	{
		static string Status(AppHost app)
		{
			return app.Do(() => app.Get<StatusBarPanel>("statusBarPanelInterval").Text);
		}

		static void Handle(AppHost app, string handler, EventArgs args)
		{
			// GetMethod finds only a non-public instance method of that name; if none exists it
			// returns null and the Invoke throws.
			app.Do(() => typeof(ServiceMonitor).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app.Window, new object[] { app.Get<ListView>("listViewMain"), args }));
		}

		static Host AlertedHost(string name)
		{
			Host host = AppHost.Named(name);
			host.AlertState = true;
			return host;
		}

		static Host Listed(string name)
		{
			// First throws when no listed host has that name.
			return ServiceMonitor.serviceMonitorHosts.Cast<Host>().First(host => host.HostName == name);
		}

		[Fact]
		public void AutomaticTestingCountsDownRunsTestAllAndIsPausedAndResumedFromEachPlace()
		{
			var key = AppHost.Reset();
			// A two-second interval with scheduled tests on lets the count reach '1 seconds' and
			// run a test-all within the waits below.
			key.SetValue("PollInterval", 2);
			key.SetValue("EnableScheduledTests", true);
			AppHost.Machine("localhost", HostTests.Services);
			AppHost.Save(HostTests.Baseline("localhost"));
			using (var app = AppHost.Start())
			{
				Host host = Listed("localhost");
				string lastCheck = host.LastCheck;
				AppHost.Until(() => Status(app) == "1 seconds");
				AppHost.Until(() => host.LastCheck != lastCheck);
				// With 1000 the count restarts near 999, so the panel is awaited for text
				// beginning '99'.
				ServiceMonitor.pollInterval = 1000;
				AppHost.Until(() => Status(app).StartsWith("99"));
				// Each of the three places both pauses and resumes. Each pause writes
				// EnableScheduledTests to the registry as the text 'False', and each resume as
				// 'True'.
				foreach (string place in new[] { "toolStripButtonPause", "pauseScheduledTestsToolStripMenuItem", "suspendScheduledTestsToolStripMenuItem" })
				{
					app.Click(place);
					AppHost.Until(() => !ServiceMonitor.enableScheduledTests);
					Assert.Equal("Paused", Status(app));
					Assert.False(app.Do(() => app.Get<System.Windows.Forms.Timer>("timerTestHosts").Enabled));
					Assert.Equal("False", Registry.CurrentUser.OpenSubKey(ServiceMonitor.regPath).GetValue("EnableScheduledTests"));
					app.Click(place);
					AppHost.Until(() => ServiceMonitor.enableScheduledTests);
					Assert.True(app.Do(() => app.Get<System.Windows.Forms.Timer>("timerTestHosts").Enabled));
					Assert.Equal("True", Registry.CurrentUser.OpenSubKey(ServiceMonitor.regPath).GetValue("EnableScheduledTests"));
				}
			}
		}

		[Fact]
		public void DeleteAsksFirstThenRemovesTheSelectedHostsAndWritesTheDataFile()
		{
			AppHost.Reset();
			AppHost.Save(AppHost.Named("a"), AppHost.Named("b"), AppHost.Named("c"));
			using (var app = AppHost.Start())
			{
				app.Select("a", "b");
				app.Click("toolStripButtonDelete");
				Form question = AppHost.WaitFor("MessageBoxForm");
				Assert.Contains("selected hosts?", AppHost.Get<string>(question, "msgbox_text"));
				// Answering No keeps all three hosts.
				AppHost.Answer(question, DialogResult.No);
				AppHost.Until(() => !question.Visible);
				Assert.Equal(3, app.ListedHosts().Length);

				// The context menu's Delete asks the same question, and Yes removes both selected
				// hosts.
				app.Click("contextMenuDelete");
				AppHost.Answer(AppHost.WaitFor("MessageBoxForm"), DialogResult.Yes);
				AppHost.Until(() => app.ListedHosts().Length == 1);
				Assert.Equal(new[] { "c" }, app.ListedHosts());
			}
			using (var app = AppHost.Start())
			{
				Assert.Equal(new[] { "c" }, app.ListedHosts());
			}
			// a delete while a test of the hosts runs: the test goes on to every other host, and the host goes
			AppHost.Save(Enumerable.Range(16, 5).Select(i => AppHost.Named("127.0.0." + i)).ToArray());
			using (AppHost.Silence("127.0.0.16/29"))
			using (var app = AppHost.Start())
			{
				app.Click("menuActionTestAll");
				// 'Testing' in the panel shows that the test-all is under way before the delete.
				AppHost.Until(() => Status(app) == "Testing");
				app.Select("127.0.0.20");
				app.Click("toolStripButtonDelete");
				AppHost.Answer(AppHost.WaitFor("MessageBoxForm"), DialogResult.Yes);
				AppHost.Until(() => app.ListedHosts().Length == 4);
				// The four remaining hosts all end in alert, so the test went on past the deleted
				// one.
				AppHost.Until(() => ServiceMonitor.serviceMonitorHosts.Cast<Host>().All(host => host.AlertState));
				Assert.DoesNotContain("127.0.0.20", app.ListedHosts());
			}
		}

		[Fact]
		public void ASuspendedHostIsNotTestedAndShowsThePauseIcon()
		{
			AppHost.Reset();
			AppHost.Machine("localhost", HostTests.Services);
			AppHost.Machine("127.0.0.2", HostTests.Services);
			AppHost.Save(HostTests.Baseline("localhost"), HostTests.Baseline("127.0.0.2"));
			using (var app = AppHost.Start())
			{
				app.Select("localhost");
				app.Click("toolStripSuspendHost");
				// Icon 3 is the pause icon of a suspended host.
				AppHost.Until(() => app.Icon("localhost") == 3);
				Assert.True(Listed("localhost").Suspended);
				string suspendedCheck = Listed("localhost").LastCheck;
				string otherCheck = Listed("127.0.0.2").LastCheck;
				// The pause lets the other host's LastCheck change, so an unchanged one on
				// localhost shows that localhost was skipped.
				Thread.Sleep(1000);
				app.Click("menuActionTestAll");
				AppHost.Until(() => Listed("127.0.0.2").LastCheck != otherCheck);
				Assert.Equal(suspendedCheck, Listed("localhost").LastCheck);
			}
			using (var app = AppHost.Start())
			{
				Assert.Equal(3, app.Icon("localhost"));
				app.Select("localhost");
				app.Click("suspendToolStripMenuItem");
				// Resuming from the other menu item returns the icon to 2, a clear host.
				AppHost.Until(() => app.Icon("localhost") == 2);
				Assert.False(Listed("localhost").Suspended);
			}
		}

		[Fact]
		public void ClearWarningClearsTheAlertStateOfTheSelectedHosts()
		{
			AppHost.Reset();
			// Both hosts start in alert; only the selected one is cleared, and the other keeps
			// icon 0.
			AppHost.Save(AlertedHost("a"), AlertedHost("b"));
			using (var app = AppHost.Start())
			{
				app.Select("a");
				Assert.True(app.Do(() => app.Get<ToolStripMenuItem>("clearWarningToolStripMenuItem").Enabled));
				app.Click("clearWarningToolStripMenuItem");
				AppHost.Until(() => app.Icon("a") == 2);
				Assert.Equal(0, app.Icon("b"));
			}
			using (var app = AppHost.Start())
			{
				Assert.False(Listed("a").AlertState);
			}
		}

		[Fact]
		public void TheSplitButtonCyclesTheViewsAndEachMenuItemSetsItsOwn()
		{
			AppHost.Reset();
			using (var app = AppHost.Start())
			{
				ListView list = app.Get<ListView>("listViewMain");
				// Four clicks of the split button pass through List, LargeIcon, SmallIcon and
				// Details in that order.
				foreach (View view in new[] { View.List, View.LargeIcon, View.SmallIcon, View.Details })
				{
					app.Do(() => app.Get<ToolStripSplitButton>("toolStripSplitChangeView").PerformButtonClick());
					Assert.Equal(view, app.Do(() => list.View));
				}
				app.Do(() => app.Get<ToolStripMenuItem>("smallIconsToolStripMenuItem").PerformClick());
				Assert.Equal(View.SmallIcon, app.Do(() => list.View));
				// Afterwards the small icons item is the only one checked.
				Assert.Equal(new[] { false, false, false, true }, app.Do(() => new[] { "detailsToolStripMenuItem", "listToolStripMenuItem", "iconsToolStripMenuItem", "smallIconsToolStripMenuItem" }.Select(item => app.Get<ToolStripMenuItem>(item).Checked).ToArray()));
			}
		}

		[Fact]
		public void AColumnClickSortsTheNamesAsTextAndTheDatesAsDates()
		{
			AppHost.Reset();
			// The hosts are out of order both by name and by LastChange, which is stored as text.
			AppHost.Save(new Host { HostName = "b", LastChange = new DateTime(2026, 1, 10, 9, 0, 0).ToString() },
				new Host { HostName = "a", LastChange = new DateTime(2025, 12, 31, 9, 0, 0).ToString() },
				new Host { HostName = "c", LastChange = new DateTime(2026, 2, 1, 9, 0, 0).ToString() });
			using (var app = AppHost.Start())
			{
				// the last change, newest first, until a column is clicked
				Assert.Equal(new[] { "c", "b", "a" }, app.ListedHosts());
				// Column 1 sorts by LastChange read as dates, oldest first, which gives a, b, c.
				Handle(app, "listViewMain_ColumnClick", new ColumnClickEventArgs(1));
				Assert.Equal(new[] { "a", "b", "c" }, app.ListedHosts());
				// Column 0 sorts names ascending, and a second click on the same column reverses
				// the order.
				Handle(app, "listViewMain_ColumnClick", new ColumnClickEventArgs(0));
				Assert.Equal(new[] { "a", "b", "c" }, app.ListedHosts());
				Handle(app, "listViewMain_ColumnClick", new ColumnClickEventArgs(0));
				Assert.Equal(new[] { "c", "b", "a" }, app.ListedHosts());
			}
		}

		[Fact]
		public void HomepageHandsTheAddressOfTheProductToTheBrowser()
		{
			string folder = Path.Combine(Path.GetTempPath(), "servicemonitor-browser-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string opened = Path.Combine(folder, "opened");
			string browser = Path.Combine(folder, "browser");
			// The script writes its first argument into the file opened, which the test waits for.
			File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > " + opened + "\n");
			// chmod makes the script runnable.
			System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
			// xdg-open, from xdg-utils, hands the address to the browser that BROWSER names
			Environment.SetEnvironmentVariable("BROWSER", browser);
			try
			{
				AppHost.Reset();
				using (var app = AppHost.Start())
				{
					app.Click("serviceMonitorHomepageToolStripMenuItem");
					AppHost.Until(() => File.Exists(opened) && File.ReadAllText(opened) != "");
					Assert.Equal("http://www.vendor.example/servicemonitor/", File.ReadAllText(opened).Trim());
				}
			}
			finally
			{
				// BROWSER is cleared in finally so that later tests do not run the script.
				Environment.SetEnvironmentVariable("BROWSER", null);
			}
		}

		[Fact]
		public void CloseHidesTheWindowToTheTrayWhenSetAndTheTrayBringsItBackOrEndsTheProgram()
		{
			AppHost.Reset().SetValue("MinimizeOnClose", true);
			using (var app = AppHost.Start())
			{
				// shown means visible and not minimized.
				Func<bool> shown = () => app.Do(() => app.Window.Visible && app.Window.WindowState == FormWindowState.Normal);
				Action close = () =>
				{
					// The close comes from the window manager, as a click on the close box would,
					// and with MinimizeOnClose set the window only hides.
					AppHost.WindowManagerClose(app.Window.Handle);
					AppHost.Until(() => !app.Window.Visible);
				};

				close();
				Assert.False(shown());
				Assert.True(app.Do(() => app.Window.trayIcon.Visible));
				app.Click("openServiceMonitorToolStripMenuItem");
				AppHost.Until(shown);

				close();
				// A left double click on the tray icon and a click on its balloon each bring the
				// window back; Handle calls those handlers directly.
				Handle(app, "trayIcon_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
				Assert.True(shown());

				close();
				Handle(app, "trayIcon_BalloonTipClicked", EventArgs.Empty);
				Assert.True(shown());

				app.Click("exitToolStripMenuItem");
				AppHost.Until(() => !app.Running);
			}
		}

		[Fact]
		public void ExitEndsTheProgramCleanlyWithItsIconInTheTrayAndItsWindowHiddenOrShown()
		{
			RegistryKey key = AppHost.Reset();
			key.SetValue("MinimizeOnClose", true);
			// Flush writes the setting before the separate process starts and reads it.
			key.Flush();
			string window, panel, tree;
			// window is the main window's X id as decimal text.
			System.Diagnostics.Process program = AppHost.StartProcess(out window);
			try
			{
				AppHost.WindowManagerClose((IntPtr)long.Parse(window));
				// Closing hides the window, but the process keeps running.
				AppHost.Until(() => !AppHost.Windows().Contains(window));
				Assert.False(program.HasExited);
				// the tray's menu opens on its icon: the window in the trayer panel that the program's X
				// connection made, as it made the main window (the X server gives each its own block of ids)
				AppHost.Run("xdotool", "search --name ^panel$", out panel);
				long icon = 0;
				AppHost.Until(() => AppHost.Run("xwininfo", "-tree -id " + panel, out tree) == 0 &&
					(icon = Regex.Matches(tree, "0x[0-9a-f]+").Cast<Match>().Select(id => Convert.ToInt64(id.Value, 16)).FirstOrDefault(id => id >> 21 == long.Parse(window) >> 21)) != 0);
				// A right click opens the tray menu and the keys pick an item, after which
				// EndsCleanly requires the program to end.
				AppHost.Run("xdotool", "mousemove --window " + icon + " 12 12 click 3 sleep 1 key Up Return", out _);
				EndsCleanly(program);

				program = AppHost.StartProcess(out window);
				// This time the window is shown, and the program is ended from a click at 30,11 on
				// it followed by the same keys.
				AppHost.Run("xdotool", "mousemove --window " + window + " 30 11 click 1 sleep 1 key Up Return", out _);
				EndsCleanly(program);
			}
			finally
			{
				// A process still running is killed so that it does not outlive the test.
				if (!program.HasExited) program.Kill();
			}
		}

		static void EndsCleanly(System.Diagnostics.Process program)
		{
			// Twenty seconds are allowed. A hung process is killed so that StandardError can be
			// read to its end before the assertions report the failure.
			bool ended = program.WaitForExit(20000);
			if (!ended) program.Kill();
			string errors = program.StandardError.ReadToEnd();
			Assert.True(ended, "The program did not end");
			Assert.DoesNotContain("Unhandled Exception", errors);
			Assert.Equal(0, program.ExitCode);
		}
	}
}
