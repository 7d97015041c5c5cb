using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DALNERIO.Tests
{
	/// <summary>
	/// Runs the real ServiceMonitor window on an STA thread of its own, as Program.Main does, over a
	/// clean registry key, data file and folder of stand-in machines (tests/run gives the tests a
	/// HOME of their own).
	/// </summary>
	public class AppHost : IDisposable
	{
		public static readonly string DataFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dalnerio/ServiceMonitor/CurrentConfig.smc");
		public static readonly string Machines = Path.Combine(Path.GetTempPath(), "servicemonitor-machines-" + Guid.NewGuid().ToString("N"));
		public static readonly string EventLogFolder = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE").Substring("local:".Length);
		public ServiceMonitor Window;
		private Thread thread;
		private Form[] earlier;

		/// <summary>
		/// Empties the registry key, the data file and the machines, and sets the settings that
		/// keep a test away from the user's real world: no SMTP server, no scheduled tests
		/// </summary>
		public static RegistryKey Reset()
		{
			Registry.CurrentUser.DeleteSubKeyTree(ServiceMonitor.regPath, false);
			if (File.Exists(DataFile)) File.Delete(DataFile);
			if (Directory.Exists(Machines)) Directory.Delete(Machines, true);
			Directory.CreateDirectory(Machines);
			Environment.SetEnvironmentVariable("SERVICEMONITOR_MACHINES", Machines);
			foreach (string entry in Directory.GetFiles(EventLogFolder, "*.log", SearchOption.AllDirectories)) File.Delete(entry);
			RegistryKey key = Registry.CurrentUser.CreateSubKey(ServiceMonitor.regPath);
			key.SetValue("SMTPServer", "127.0.0.1");
			key.SetValue("SMTPPort", 1);
			key.SetValue("EnableScheduledTests", false);
			key.SetValue("AlertUseBalloon", false);
			return key;
		}

		/// <summary>
		/// Writes a machine's file for the stand-in service controller
		/// </summary>
		public static void Machine(string name, params string[] services)
		{
			File.WriteAllLines(Path.Combine(Machines, name), services);
		}

		/// <summary>
		/// Writes the hosts into the data file, as the program keeps them
		/// </summary>
		public static void Save(params Host[] hosts)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(DataFile));
			using (FileStream file = File.Create(DataFile))
			{
				foreach (Host host in hosts) new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(file, host);
			}
		}

		/// <summary>
		/// All that the application event log holds
		/// </summary>
		public static string EventLog()
		{
			string text = "";
			foreach (string entry in Directory.GetFiles(EventLogFolder, "*.log", SearchOption.AllDirectories)) text += File.ReadAllText(entry) + "\n";
			return text;
		}

		/// <summary>
		/// Makes a loopback address stop answering ping until the result is disposed; in the
		/// OUTPUT chain the ping cannot even be sent
		/// </summary>
		public static IDisposable Silence(string address, string chain = "INPUT")
		{
			Silenced silenced = new Silenced { Rule = chain + " -d " + address + " -p icmp -j DROP" };
			// a rule left behind by a run that was stopped goes first
			silenced.Dispose();
			if (Iptables("-A " + silenced.Rule) != 0) throw new InvalidOperationException("iptables -A " + silenced.Rule + " failed");
			return silenced;
		}

		private class Silenced : IDisposable
		{
			public string Rule;
			public void Dispose() { while (Iptables("-D " + Rule) == 0) { } }
		}

		private static int Iptables(string arguments)
		{
			return Run("iptables", arguments, out _);
		}

		/// <summary>
		/// Runs a command of the machine and waits for it
		/// </summary>
		public static int Run(string command, string arguments, out string output)
		{
			Process process = Process.Start(new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
			process.StandardError.ReadToEndAsync();
			output = process.StandardOutput.ReadToEnd().Trim();
			process.WaitForExit();
			return process.ExitCode;
		}

		/// <summary>
		/// Closes a window as a window manager's close button does, with a WM_DELETE_WINDOW client
		/// message to it
		/// </summary>
		public static void WindowManagerClose(IntPtr window)
		{
			IntPtr display = XOpenDisplay(null);
			ClientMessage message = new ClientMessage { Type = 33, Window = window, Format = 32,
				MessageType = XInternAtom(display, "WM_PROTOCOLS", false), Protocol = XInternAtom(display, "WM_DELETE_WINDOW", false) };
			XSendEvent(display, window, false, IntPtr.Zero, ref message);
			XCloseDisplay(display);
		}

		[StructLayout(LayoutKind.Sequential, Size = 192)]
		struct ClientMessage
		{
			public int Type;
			public IntPtr Serial;
			public int SendEvent;
			public IntPtr Display, Window, MessageType;
			public int Format;
			public IntPtr Protocol, Time;
		}

		[DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
		[DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
		[DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref ClientMessage message);
		[DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

		/// <summary>
		/// A host as the data file keeps one that was added on this day
		/// </summary>
		public static Host Named(string name)
		{
			return new Host { HostName = name, LastChange = DateTime.Now.ToString(), LastCheck = DateTime.Now.ToString() };
		}

		/// <summary>
		/// Starts the program as Program.Main does, with the statics as a fresh process has them
		/// </summary>
		public static AppHost Launch()
		{
			ServiceMonitor.serviceMonitorHosts.Clear();
			ServiceMonitor.globalExclusions.Clear();
			ServiceMonitor.demoRestriction = 64;
			ServiceMonitor.demo = true;
			AppHost app = new AppHost();
			app.earlier = Forms();
			app.thread = new Thread(() => new ServiceMonitor());
			app.thread.SetApartmentState(ApartmentState.STA);
			app.thread.IsBackground = true;
			app.thread.Start();
			return app;
		}

		/// <summary>
		/// Starts the program in a process of its own, as the README starts it, and waits for its
		/// window
		/// </summary>
		public static Process StartProcess(out string window)
		{
			string exe = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(AppHost).Assembly.CodeBase).LocalPath), "../../../../src/bin/Debug/net48/ServiceMonitor.exe"));
			string[] earlier = Windows();
			Process program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardError = true });
			string found = null;
			Until(() => program.HasExited || (found = Windows().Except(earlier).FirstOrDefault()) != null);
			if (program.HasExited) throw new InvalidOperationException("The program ended at its start: " + program.StandardError.ReadToEnd());
			window = found;
			return program;
		}

		/// <summary>
		/// The main windows shown on the display, of this process and of others
		/// </summary>
		public static string[] Windows()
		{
			string found;
			Run("xdotool", "search --onlyvisible --name ^ServiceMonitor$", out found);
			return found.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}

		public static AppHost Start()
		{
			AppHost app = Launch();
			Until(() => (app.Window = app.Own()) != null);
			return app;
		}

		/// <summary>
		/// Waits for a shown form of the type
		/// </summary>
		public static T WaitFor<T>() where T : Form
		{
			return (T)WaitFor(typeof(T).Name);
		}

		public static Form WaitFor(string typeName)
		{
			Form form = null;
			Until(() => (form = Find(typeName)) != null);
			return form;
		}

		/// <summary>
		/// A shown form of the type, or null
		/// </summary>
		public static Form Find(string typeName)
		{
			return Forms().FirstOrDefault(form => form != null && form.GetType().Name == typeName && form.IsHandleCreated && form.Visible);
		}

		static Form[] Forms()
		{
			Form[] forms = new Form[Application.OpenForms.Count];
			((System.Collections.ICollection)Application.OpenForms).CopyTo(forms, 0);
			return forms;
		}

		/// <summary>
		/// The main window of this start, once shown: a window that an earlier start left open,
		/// as when the program ended before its message loop ran, is not it
		/// </summary>
		ServiceMonitor Own()
		{
			return (ServiceMonitor)Forms().FirstOrDefault(form => form is ServiceMonitor && !earlier.Contains(form) && form.IsHandleCreated && form.Visible);
		}

		public static void Until(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!condition())
			{
				if (DateTime.Now > end) throw new TimeoutException("The condition was not met in time");
				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// A private field of a form
		/// </summary>
		public static T Get<T>(object form, string field)
		{
			return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
		}

		public T Get<T>(string field)
		{
			return Get<T>(Window, field);
		}

		/// <summary>
		/// Runs an action on the window's thread and waits for it
		/// </summary>
		public void Do(Action action)
		{
			Window.Invoke(action);
		}

		public T Do<T>(Func<T> func)
		{
			return (T)Window.Invoke(func);
		}

		/// <summary>
		/// Clicks a menu item or button of a form without waiting, since it may open a modal dialog
		/// </summary>
		public static void Click(Form form, string item)
		{
			object control = Get<object>(form, item);
			form.BeginInvoke(new Action(() =>
			{
				if (control is ToolStripItem) ((ToolStripItem)control).PerformClick();
				else ((Button)control).PerformClick();
			}));
		}

		public void Click(string item)
		{
			Click(Window, item);
		}

		/// <summary>
		/// Answers a modal dialog by setting its result, which closes it
		/// </summary>
		public static void Answer(Form dialog, DialogResult result)
		{
			dialog.Invoke(new Action(() => dialog.DialogResult = result));
		}

		/// <summary>
		/// Selects the hosts of the list by name
		/// </summary>
		public void Select(params string[] hosts)
		{
			Do(() =>
			{
				foreach (ListViewItem item in Get<ListView>("listViewMain").Items)
					item.Selected = Array.IndexOf(hosts, item.Text) >= 0;
			});
		}

		/// <summary>
		/// The icon that the list shows for a host
		/// </summary>
		public int Icon(string host)
		{
			return Do(() => Get<ListView>("listViewMain").Items.Cast<ListViewItem>().First(item => item.Text == host).ImageIndex);
		}

		public string[] ListedHosts()
		{
			return Do(() =>
			{
				ListView list = Get<ListView>("listViewMain");
				string[] names = new string[list.Items.Count];
				for (int i = 0; i < names.Length; i++) names[i] = list.Items[i].Text;
				return names;
			});
		}

		public bool Running
		{
			get { return thread.IsAlive; }
		}

		public void Dispose()
		{
			if (thread.IsAlive)
			{
				Until(() => !thread.IsAlive || Own() != null);
				Form window = Own();
				if (window != null)
				{
					// a test of the hosts ends first: after its status it writes the data file and refreshes the window
					Until(() => (string)window.Invoke(new Func<string>(() => Get<StatusBarPanel>(window, "statusBarPanelInterval").Text)) != "Testing");
					Thread.Sleep(300);
					window.BeginInvoke(new Action(Application.Exit));
				}
				thread.Join(10000);
			}
		}
	}
}
