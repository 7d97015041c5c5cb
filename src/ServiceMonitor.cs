/*
 * Runs a Windows Forms monitor of hosts and their services. The ServiceMonitor constructor loads
 * settings from the current user's registry key, checks registration, builds the window and reads
 * saved hosts from a binary file. It then runs the message loop itself, so constructing the form
 * does not return until the application ends. A one-second timer counts up to pollInterval and
 * then starts a worker thread that runs TestSelectedHosts over host names copied from the list
 * view. That thread tests the named, non-suspended hosts under a lock on serviceMonitorHosts and
 * sends any alerts out by email, command, tray balloon and event log. It then rewrites the data
 * file and redraws through the ts_ helpers, which marshal onto the UI thread.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary ;
using System.Threading ;
using System.Windows.Forms;
using Microsoft.Win32 ;
using System.IO;
using System.Security.Cryptography ;
using System.Diagnostics;
using DALNERIO.Resources ;
using DALNERIO;

namespace DALNERIO
{
	/// <summary>
	/// The constructor does all start-up work and then runs Application.Run, so a caller's new
	/// ServiceMonitor() blocks until the message loop ends.
	/// </summary>
	public class ServiceMonitor : Form
	{
		/// <summary>
		/// Host objects in the order read from the data file, shared by the UI thread and the test
		/// worker; code that adds, removes or tests hosts locks on this list itself, and lookups
		/// match on HostName, so hosts with the same name all match.
		/// </summary>
		public static ArrayList serviceMonitorHosts=new ArrayList();
		/// <summary>
		/// Read from the AlertUseBalloon registry value (default true); TestSelectedHosts calls
		/// DisplayBalloonAlert only when it is set.
		/// </summary>
		public static bool alertUseBalloon;
		public static bool defaultAlertUseEmail;
		public static bool defaultAlertUseCommand;
		/// <summary>
		/// Read from the registry value AlertBalloonTimeOut, not a value of the field's own name,
		/// and passed unchanged as the timeout argument of ShowBalloonTip.
		/// </summary>
		public static int defaultAlertBalloonTimeOut;
		/// <summary>
		/// Recipient for hosts that use the default alert settings; when it is empty,
		/// SendHostEmailAlerts skips every such host.
		/// </summary>
		public static string defaultAlertEmailTo;
		/// <summary>
		/// Sender address for every alert email in both email modes, whatever the host's own
		/// settings.
		/// </summary>
		public static string defaultAlertEmailFrom;
		public static string defaultAlertCommand;
		public static string defaultAlertCommandParameters;
		public static string defaultAlertEmailSubject;
		/// <summary>
		/// Number of timer ticks between scheduled tests; with the timer at 1000 ms this is
		/// seconds, so the default of 120 tests every two minutes.
		/// </summary>
		public static int pollInterval;
		/// <summary>
		/// Ticks counted since the last scheduled test; it is reset to 0 at start-up and when it
		/// reaches pollInterval, and a pause does not reset it.
		/// </summary>
		public static int timerElapsed;
		/// <summary>
		/// When set, WndProc hides the window instead of closing it, and the tray icon stays
		/// visible after a balloon closes.
		/// </summary>
		public static bool minimizeOnClose;
		/// <summary>
		/// When set, the constructor runs the message loop with no main form, so the window first
		/// appears through the tray icon.
		/// </summary>
		public static bool minimizeOnStart;
		/// <summary>
		/// The SMTP settings below are passed as they are to SMTPMailer.SendEmail for every alert
		/// email.
		/// </summary>
		public static string SMTPServer;
		public static int SMTPPort;
		public static bool SMTPAuth;
		public static string SMTPUsername;
		/// <summary>
		/// Held in plain text in memory; in the registry it is stored as DES-encrypted bytes and
		/// decrypted with cryptKey at start-up.
		/// </summary>
		public static string SMTPPassword;
		/// <summary>
		/// True sends one merged email per host (SendHostEmailAlerts); false sends one email per
		/// alert (SendServiceEmailAlerts).
		/// </summary>
		public static bool emailMerge;
		/// <summary>
		/// Mirrors whether scheduled testing is on; the pause toggle writes it back to the
		/// registry, and RefreshDisplay applies it to the timer whenever hosts exist.
		/// </summary>
		public static bool enableScheduledTests;
		public static bool alertOnICMPResume;
		/// <summary>
		/// Starts true and is replaced by the result of the registration check; if the registry
		/// read throws before that check, it stays true. It gates the host limit and Active
		/// Directory import.
		/// </summary>
		public static bool demo=true ;
		/// <summary>
		/// Starts at 64; the constructor subtracts 59, so the host limit that is actually applied
		/// is 5.
		/// </summary>
		public static int demoRestriction=64;
		/// <summary>
		/// Host names chosen by a Test handler on the UI thread and read by TestSelectedHosts on
		/// the worker; each handler assigns a new list instead of changing the old one.
		/// </summary>
		public static ArrayList hostsForTesting;
		/// <summary>
		/// Service display names read from a registry multi-string value, or five built-in names
		/// when that value cannot be read as one.
		/// </summary>
		public static ArrayList globalExclusions=new ArrayList();
		/// <summary>
		/// Gates WriteApplicationLogAlerts for each batch of alerts.
		/// </summary>
		public static bool useApplicationLog;
		public static bool registered=false;
		public static string owner;
		public static string serial;
        public static string alertTextPrefix;
		/// <summary>
		/// Registration email, checked together with the RegData values in the constructor.
		/// </summary>
		public static string regEmail;
		/// <summary>
		/// Result type of IsServiceExcluded, which gets it from Host.Exclusion for the matching
		/// host.
		/// </summary>
		public enum Exclusion {NoExclusion, LocalExclusion, GlobalExclusion, LocalAndGlobalExclusion};
		public enum HostStatus {NoAlert, ServiceAlert, HostAlert, NotResponding, StillNotResponding, CanNotResolve, CommError, Error};
		/// <summary>
		/// Subkey under HKEY_CURRENT_USER that holds every setting; the constructor creates it if
		/// it is missing, and the pause toggle reopens it for writing.
		/// </summary>
		public static string regPath="Software\\dalnerio\\ServiceMonitor" ;
		/// <summary>
		/// Shown once loading ends and hidden after the message loop returns; while the window is
		/// hidden it is the only way back to it.
		/// </summary>
		public NotifyIcon trayIcon;
		public static int maxEventsPerHost;
		/// <summary>
		/// DES provider built in the constructor and used there to decrypt SMTPPassword; being
		/// public and static, the same instance is reachable from outside this class.
		/// </summary>
		public static DESCryptoServiceProvider cryptKey;

		private StatusBar statusBar;
		private StatusBarPanel panelStatus;
		private StatusBarPanel panelUndefined;
		private ListView listViewMain;
		private ColumnHeader columnHost;
		private ColumnHeader columnLastChange;
		/// <summary>
		/// Ticks once a second; timerTestHosts_Tick counts the ticks, and its Enabled state is what
		/// the pause toggle tests and flips.
		/// </summary>
		public System.Windows.Forms.Timer timerTestHosts;
		private StatusBarPanel statusBarPanelInterval;
		private ContextMenuStrip trayIconMenu;
		private ToolStripMenuItem trayIconTestAll;
		private ToolStripMenuItem suspendScheduledTestsToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem openServiceMonitorToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem menuFileNew;

		private ToolStripMenuItem menuFileExit;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem actionToolStripMenuItem;
		private ToolStripMenuItem menuActionTest;
		private ToolStripMenuItem menuActionProperties;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem menuActionDelete;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem menuActionTestAll;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem menuAbout;
		private ToolStripContainer toolStripContainer1;
		private ToolStripSeparator toolStripMenuItem5;
		private ToolStripMenuItem pauseScheduledTestsToolStripMenuItem;
		private ToolStripMenuItem menuActionOptions;
		private ColumnHeader columnLastCheck;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButtonNew;
		private ToolStripButton toolStripButtonTestSelected;
		private ToolStripButton toolStripButtonProperties;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolStripButtonDelete;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolStripButtonPause;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton toolStripButtonOptions;
		private ImageList imageListStatusIcons;
		private ToolStripSeparator toolStripSeparator4;
		/// <summary>
		/// A button click cycles the list view through its four views; the drop-down items pick one
		/// directly.
		/// </summary>
		private ToolStripSplitButton toolStripSplitChangeView;
		private ToolStripMenuItem detailsToolStripMenuItem;
		private ToolStripMenuItem iconsToolStripMenuItem;
		private ToolStripMenuItem listToolStripMenuItem;
		private ToolStripButton toolStripButtonTestAll;
		private ToolStripSeparator toolStripSeparator5;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem contextMenuTest;

		private ToolStripMenuItem contextMenuDelete;
		private ToolStripSeparator toolStripMenuItem6;
		private ToolStripMenuItem contextMenuProperties;
		private ToolStripMenuItem contextMenuClear;
		private ToolStripMenuItem serviceMonitorHomepageToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem7;
		private ToolStripMenuItem registerToolStripMenuItem;
		private System.ComponentModel.IContainer components;
		private ToolStripMenuItem importFromActiveDirectoryToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem8;
		private ToolStripSeparator toolStripMenuItem9;
		private ToolStripButton toolStripADImport;
		/// <summary>
		/// Comparer installed as the list view's item sorter; column clicks change its column and
		/// direction, and every Sort call goes through it.
		/// </summary>
		private ListViewColumnSorter lvwColumnSorter;
		private ToolStripMenuItem suspendToolStripMenuItem;
		private ToolStripButton toolStripSuspendHost;
		private ToolStripMenuItem contextMenuSuspend;
		private ToolStripMenuItem clearWarningToolStripMenuItem;
		private ToolStripMenuItem smallIconsToolStripMenuItem;

		/// <summary>
		/// Set-up order matters: the DES key must exist before the registry read decrypts the SMTP
		/// password, the controls must exist before the registration result hides a menu, and the
		/// timer and pause controls are set before the hosts are read and drawn. The constructor
		/// ends by running the message loop.
		/// </summary>
		public ServiceMonitor()
		{
			// Create the crypto key data
			cryptKey=new DESCryptoServiceProvider();
			// DES takes 8-byte keys and 8-byte blocks; the 8-bit feedback size only matters in CFB
			// mode, and the cipher mode is left at the provider's default.
			cryptKey.KeySize=64 ;
			cryptKey.FeedbackSize=8 ;
			cryptKey.BlockSize=64 ;
			// Key material: neither a weak nor a semi-weak DES key
			cryptKey.Key=new byte[] {0x38, 0x9A, 0x1D, 0xE0, 0x70, 0xD1, 0x2D, 0xE8};
			cryptKey.IV=new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};
			
			// Create / open the registry area, then read the entries
			try
			{
				RegistryKey ServiceMonitorKey=Registry.CurrentUser ;
				// CreateSubKey makes the key if it is missing, so the read-only OpenSubKey below
				// finds it instead of returning null; code that writes settings reopens it with
				// write access.
				ServiceMonitorKey.CreateSubKey(regPath).Close();
				ServiceMonitorKey.Close();
				ServiceMonitorKey=Registry.CurrentUser.OpenSubKey(regPath);
				// GetValue returns the given default when the name is missing. Convert.ToBoolean
				// accepts stored strings such as "True", which is what SetValue writes for a bool,
				// and non-zero integers.
				alertUseBalloon=Convert.ToBoolean(ServiceMonitorKey.GetValue("AlertUseBalloon",true));
				defaultAlertUseEmail=Convert.ToBoolean(ServiceMonitorKey.GetValue("DefaultAlertUseEmail",false));
				defaultAlertUseCommand=Convert.ToBoolean(ServiceMonitorKey.GetValue("DefaultAlertUseCommand",false));
				// The (int) casts need DWORD values; a value stored as a string throws
				// InvalidCastException, the outer catch shows the error dialog, and every setting
				// after that point keeps its type default: null, 0 or false.
				defaultAlertBalloonTimeOut=(int)ServiceMonitorKey.GetValue("AlertBalloonTimeOut",10);
				defaultAlertEmailTo=(string)ServiceMonitorKey.GetValue("DefaultAlertEmailTo","default@example.com");
				defaultAlertEmailFrom=(string)ServiceMonitorKey.GetValue("DefaultAlertEmailFrom","servicemonitor@example.com");
				defaultAlertCommand=(string)ServiceMonitorKey.GetValue("DefaultAlertCommand","");
				defaultAlertCommandParameters=(string)ServiceMonitorKey.GetValue("DefaultAlertCommandParameters","");
				defaultAlertEmailSubject=(string)ServiceMonitorKey.GetValue("DefaultAlertEmailSubject","ServiceMonitor Alert");
				pollInterval=(int)ServiceMonitorKey.GetValue("PollInterval",120);
				minimizeOnClose=Convert.ToBoolean(ServiceMonitorKey.GetValue("MinimizeOnClose",false));
				minimizeOnStart=Convert.ToBoolean(ServiceMonitorKey.GetValue("MinimizeOnStart",false));
				SMTPPort=(int)ServiceMonitorKey.GetValue("SMTPPort",25);
				SMTPServer=(string)ServiceMonitorKey.GetValue("SMTPServer","smtp.example.com");
				// Written back by the pause toggle as the string "True" or "False" and read again
				// here through Convert.ToBoolean.
				enableScheduledTests=Convert.ToBoolean(ServiceMonitorKey.GetValue("EnableScheduledTests",true));
				useApplicationLog=Convert.ToBoolean(ServiceMonitorKey.GetValue("UseApplicationLog",true));
				alertOnICMPResume=Convert.ToBoolean(ServiceMonitorKey.GetValue("AlertOnICMPResume",true));
				SMTPAuth=Convert.ToBoolean(ServiceMonitorKey.GetValue("SMTPAuth",false));
				SMTPUsername=(string)ServiceMonitorKey.GetValue("SMTPUsername","");
				// The default is given as the string "true", which Convert.ToBoolean parses the
				// same way as a stored string.
				emailMerge=Convert.ToBoolean(ServiceMonitorKey.GetValue("EmailMerge","true"));
				maxEventsPerHost=(int)ServiceMonitorKey.GetValue("MaxEventsPerHost",100);
				// A stored password is binary, so GetValue returns byte[]; when it is missing, the
				// string.Empty default comes back as a string and the password is left empty. A
				// value stored as text takes the same branch.
				object encVal=ServiceMonitorKey.GetValue("SMTPPassword",string.Empty);
				if (encVal is string)
				{
					SMTPPassword="";
				}
				else
				{
					SMTPPassword=StringCrypt.Decrypt((byte[])encVal,cryptKey);
				}

				regEmail=(string)ServiceMonitorKey.GetValue("RegisteredEmail","");
				// Each RegData DWORD, from 4 down to 0, becomes unpadded uppercase hex and the
				// five are joined; for example 255 and 16 give "FF10". A missing value comes back
				// as null, which Convert.ToInt32 turns into 0, giving "0".
				var regString=Convert.ToInt32(ServiceMonitorKey.GetValue("RegData4")).ToString("x").ToUpper()+
					Convert.ToInt32(ServiceMonitorKey.GetValue("RegData3")).ToString("x").ToUpper()+
					Convert.ToInt32(ServiceMonitorKey.GetValue("RegData2")).ToString("x").ToUpper()+
					Convert.ToInt32(ServiceMonitorKey.GetValue("RegData1")).ToString("x").ToUpper()+
					Convert.ToInt32(ServiceMonitorKey.GetValue("RegData0")).ToString("x").ToUpper();
				var resultHash=ApplicationStrings.AppName+ApplicationStrings.AppMajorVersion+ApplicationStrings.AppCopyright;
				demo=!RegCode.Validate(regEmail,regString,resultHash );


				// Configure the excludes data
				var exString=new string[999]	;
				try
				{
					// A multi-string value comes back as string[]. When the value is missing, the
					// plain-string default fails the cast and the catch adds the built-in list
					// instead, so the default text only serves to cause that fallback. The cast
					// fails before any Add, so the two sources never mix.
					exString=(string[])ServiceMonitorKey.GetValue("globalExclusions","This will fail!!!");
					for (int i=0;i<exString.Length;i++)
					{
						globalExclusions.Add(exString[i]);
					}
				}
				catch
				{
					globalExclusions.Add("WinHTTP Web Proxy Auto-Discovery Service");
					globalExclusions.Add("Background Intelligent Transfer Service");
					globalExclusions.Add("Windows Installer");
					globalExclusions.Add("Volume Shadow Copy");
					globalExclusions.Add("Microsoft Software Shadow Copy Provider"); 
		}
				// Skipped when the read throws, and the catch below does not close the key.
				ServiceMonitorKey.Close();
			}
			catch (Exception e)
			{
				// After the dialog, start-up goes on with whatever had been loaded; fields not
				// reached keep their type defaults, and demo keeps its initial true.
				var errDialog=new ErrorDialog(ApplicationStrings.AppName,ApplicationStrings.ErrInitialLoadReg+ApplicationStrings.ErrorDetails+e.Message,
					ApplicationStrings.ErrorHTTP+"errinitialloadreg.html",ErrorDialog.errorDialogIcon.Stop);
					errDialog.ShowDialog();
			}

			// Create the data structure
			demoRestriction-=59;
			if (demoRestriction+128!=133)
			{
				Exception e=new Exception("ServiceMonitor has detected an internal CRC error and must exit.") ;
				throw e;
			}
			// Creates all controls; nothing above may touch a control, and everything below relies
			// on them.
			InitializeComponent();
			// Validated installations do not show the registration menu item.
			if (!demo) registerToolStripMenuItem.Visible=false; 
			// Sorting from here on goes through this comparer instead of the list view's built-in
			// text order.
			lvwColumnSorter=new ListViewColumnSorter();
			listViewMain.ListViewItemSorter=lvwColumnSorter;

			// Timers need to be set, then the data read in, then the timers started
			timerTestHosts.Interval=1000	;
			timerTestHosts.Enabled=enableScheduledTests;
			timerElapsed=0;

			// All three automatic-testing controls show a check mark while scheduled testing is
			// running and none while it is paused.
			if (!enableScheduledTests)
			{
				statusBarPanelInterval.Text="Paused";
				toolStripButtonPause.Checked=false;
				pauseScheduledTestsToolStripMenuItem.Checked=false;
				suspendScheduledTestsToolStripMenuItem.Checked=false;
			}
			else
			{
				// Enabled was already set to true above; Start has the same effect.
				timerTestHosts.Start();
				toolStripButtonPause.Checked=true;
				pauseScheduledTestsToolStripMenuItem.Checked=true;
				suspendScheduledTestsToolStripMenuItem.Checked=true;
			}

			// Fills serviceMonitorHosts; must come before RefreshDisplay, which builds the list
			// view from it.
			ReadDataFile() ;
			// Also disables the timer and the pause controls if the file gave no hosts.
			RefreshDisplay();
			// Shown before the loop starts, so a minimised start still has an icon to bring the
			// window up.
			ts_TrayIconVisible(true);

			// If startup minimisation is set run the app,otherwise show it
			if (minimizeOnStart)
			{
				// No form is passed, so the window stays hidden and closing it cannot end the
				// loop; only Application.Exit, from the File or tray Exit items, does.
				Application.Run();
			}
			else
			{
				// Shows the window; the loop ends when it closes, unless WndProc turns the close
				// into a hide.
				Application.Run(this);
			}
			// the tray icon leaves the tray before the X connection closes
			trayIcon.Visible=false;
		}
		/// <summary>
		/// The timer, tray icon, image list and context menus were created with the components
		/// container, so disposing it releases them.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the menus, toolbar, status bar and list view and wires their events. Menu,
		/// toolbar, context-menu and tray entries for the same action point at handlers that
		/// forward to one shared handler. The status image list is used for both icon sizes, with 0
		/// as warning, 1 as event-log error, 2 as computer and 3 as pause, which are the indices
		/// RefreshDisplay assigns.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceMonitor));
			this.imageListStatusIcons = new System.Windows.Forms.ImageList(this.components);
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.statusBarPanelInterval = new System.Windows.Forms.StatusBarPanel();
			this.panelStatus = new System.Windows.Forms.StatusBarPanel();
			this.panelUndefined = new System.Windows.Forms.StatusBarPanel();
			this.listViewMain = new System.Windows.Forms.ListView();
			this.columnHost = new System.Windows.Forms.ColumnHeader();
			this.columnLastChange = new System.Windows.Forms.ColumnHeader();
			this.columnLastCheck = new System.Windows.Forms.ColumnHeader();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuTest = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuSuspend = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuClear = new System.Windows.Forms.ToolStripMenuItem();
			this.timerTestHosts = new System.Windows.Forms.Timer(this.components);
			this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.trayIconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.trayIconTestAll = new System.Windows.Forms.ToolStripMenuItem();
			this.suspendScheduledTestsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.openServiceMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileNew = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.importFromActiveDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.actionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuActionTestAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuActionTest = new System.Windows.Forms.ToolStripMenuItem();
			this.suspendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuActionProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.clearWarningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuActionDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.pauseScheduledTestsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuActionOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.serviceMonitorHomepageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
			this.toolStripADImport = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonTestAll = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonTestSelected = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonProperties = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStripSuspendHost = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSplitChangeView = new System.Windows.Forms.ToolStripSplitButton();
			this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.iconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.smallIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelUndefined)).BeginInit();
			this.contextMenu.SuspendLayout();
			this.trayIconMenu.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 173);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelInterval});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(534, 16);
			this.statusBar.TabIndex = 1;
			// 
			// statusBarPanelInterval
			// 
			this.statusBarPanelInterval.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.statusBarPanelInterval.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelInterval.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusBarPanelInterval.MinWidth = 200;
			this.statusBarPanelInterval.Name = "statusBarPanelInterval";
			this.statusBarPanelInterval.Text = "0 Seconds";
			this.statusBarPanelInterval.Width = 518;
			// 
			// panelStatus
			// 
			this.panelStatus.Name = "panelStatus";
			// 
			// panelUndefined
			// 
			this.panelUndefined.Name = "panelUndefined";
			// 
			// listViewMain
			// 
			this.listViewMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewMain.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHost,
            this.columnLastChange,
            this.columnLastCheck});
			this.listViewMain.ContextMenuStrip = this.contextMenu;
			this.listViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewMain.FullRowSelect = true;
			this.listViewMain.LargeImageList = this.imageListStatusIcons;
			this.listViewMain.Location = new System.Drawing.Point(0, 0);
			this.listViewMain.Name = "listViewMain";
			this.listViewMain.Size = new System.Drawing.Size(534, 173);
			this.listViewMain.SmallImageList = this.imageListStatusIcons;
			this.listViewMain.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewMain.TabIndex = 4;
			this.listViewMain.UseCompatibleStateImageBehavior = false;
			this.listViewMain.View = System.Windows.Forms.View.Details;
			this.listViewMain.DoubleClick += new System.EventHandler(this.listViewMain_DoubleClick);
			this.listViewMain.SelectedIndexChanged += new System.EventHandler(this.listViewMain_SelectedIndexChanged);
			this.listViewMain.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewMain_ColumnClick);
			// 
			// columnHost
			// 
			this.columnHost.Text = "Server";
			this.columnHost.Width = 256;
			// 
			// columnLastChange
			// 
			this.columnLastChange.Text = "Last Change";
			this.columnLastChange.Width = 128;
			// 
			// columnLastCheck
			// 
			this.columnLastCheck.Text = "Last Check";
			this.columnLastCheck.Width = 128;
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuTest,
            this.contextMenuSuspend,
            this.contextMenuDelete,
            this.toolStripMenuItem6,
            this.contextMenuProperties,
            this.contextMenuClear});
			this.contextMenu.Name = "contextMenuStrip1";
			this.contextMenu.Size = new System.Drawing.Size(154, 120);
			// 
			// contextMenuTest
			// 
			this.contextMenuTest.Image = global::DALNERIO.Properties.Resources.PlayHS;
			this.contextMenuTest.Name = "contextMenuTest";
			this.contextMenuTest.Size = new System.Drawing.Size(153, 22);
			this.contextMenuTest.Text = "Test Selected";
			this.contextMenuTest.Click += new System.EventHandler(this.contextMenuTest_Click);
			// 
			// contextMenuSuspend
			// 
			this.contextMenuSuspend.Image = global::DALNERIO.Properties.Resources.PauseHS;
			this.contextMenuSuspend.Name = "contextMenuSuspend";
			this.contextMenuSuspend.Size = new System.Drawing.Size(153, 22);
			this.contextMenuSuspend.Text = "Suspend";
			this.contextMenuSuspend.Click += new System.EventHandler(this.contextMenuSuspend_Click);
			// 
			// contextMenuDelete
			// 
			this.contextMenuDelete.Image = global::DALNERIO.Properties.Resources.DeleteHS;
			this.contextMenuDelete.Name = "contextMenuDelete";
			this.contextMenuDelete.Size = new System.Drawing.Size(153, 22);
			this.contextMenuDelete.Text = "Delete";
			this.contextMenuDelete.Click += new System.EventHandler(this.contextMenuDelete_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(150, 6);
			// 
			// contextMenuProperties
			// 
			this.contextMenuProperties.Image = global::DALNERIO.Properties.Resources.PropertiesHS;
			this.contextMenuProperties.Name = "contextMenuProperties";
			this.contextMenuProperties.Size = new System.Drawing.Size(153, 22);
			this.contextMenuProperties.Text = "Properties";
			this.contextMenuProperties.Click += new System.EventHandler(this.contextMenuProperties_Click);
			// 
			// contextMenuClear
			// 
			this.contextMenuClear.Image = global::DALNERIO.Properties.Resources.warning;
			this.contextMenuClear.Name = "contextMenuClear";
			this.contextMenuClear.Size = new System.Drawing.Size(153, 22);
			this.contextMenuClear.Text = "Clear Warning";
			this.contextMenuClear.Click += new System.EventHandler(this.contextMenuClear_Click);
			// 
			// imageListStatusIcons
			// 
			this.imageListStatusIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatusIcons.ImageStream")));
			this.imageListStatusIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListStatusIcons.Images.SetKeyName(0, "warning.ico");
			this.imageListStatusIcons.Images.SetKeyName(1, "eventlogError.ico");
			this.imageListStatusIcons.Images.SetKeyName(2, "Computer.ico");
			this.imageListStatusIcons.Images.SetKeyName(3, "PauseHS.png");
			// 
			// timerTestHosts
			// 
			this.timerTestHosts.Interval = 1000;
			this.timerTestHosts.Tick += new System.EventHandler(this.timerTestHosts_Tick);
			// 
			// trayIcon
			// 
			this.trayIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
			this.trayIcon.BalloonTipText = "Alert";
			this.trayIcon.ContextMenuStrip = this.trayIconMenu;
			this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
			this.trayIcon.Text = "ServiceMonitor - 0 Alerts";
			this.trayIcon.BalloonTipClosed += new System.EventHandler(this.trayIcon_BalloonTipClosed);
			this.trayIcon.BalloonTipClicked += new System.EventHandler(this.trayIcon_BalloonTipClicked);
			this.trayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseDoubleClick);
			// 
			// trayIconMenu
			// 
			this.trayIconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trayIconTestAll,
            this.suspendScheduledTestsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.openServiceMonitorToolStripMenuItem,
            this.toolStripMenuItem5,
            this.exitToolStripMenuItem});
			this.trayIconMenu.Name = "trayIconMenu";
			this.trayIconMenu.Size = new System.Drawing.Size(186, 104);
			// 
			// trayIconTestAll
			// 
			this.trayIconTestAll.Image = global::DALNERIO.Properties.Resources.Run;
			this.trayIconTestAll.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.trayIconTestAll.Name = "trayIconTestAll";
			this.trayIconTestAll.Size = new System.Drawing.Size(185, 22);
			this.trayIconTestAll.Text = "Test All";
			this.trayIconTestAll.Click += new System.EventHandler(this.trayIconTestAll_Click);
			// 
			// suspendScheduledTestsToolStripMenuItem
			// 
			this.suspendScheduledTestsToolStripMenuItem.Image = global::DALNERIO.Properties.Resources.clock;
			this.suspendScheduledTestsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.suspendScheduledTestsToolStripMenuItem.Name = "suspendScheduledTestsToolStripMenuItem";
			this.suspendScheduledTestsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.suspendScheduledTestsToolStripMenuItem.Text = "Automatic Testing";
			this.suspendScheduledTestsToolStripMenuItem.Click += new System.EventHandler(this.suspendScheduledTestsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(182, 6);
			// 
			// openServiceMonitorToolStripMenuItem
			// 
			this.openServiceMonitorToolStripMenuItem.Image = global::DALNERIO.Properties.Resources.ICSclient;
			this.openServiceMonitorToolStripMenuItem.Name = "openServiceMonitorToolStripMenuItem";
			this.openServiceMonitorToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.openServiceMonitorToolStripMenuItem.Text = "Open ServiceMonitor";
			this.openServiceMonitorToolStripMenuItem.Click += new System.EventHandler(this.openServiceMonitorToolStripMenuItem_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(182, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.actionToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(534, 24);
			this.menuStrip1.TabIndex = 8;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNew,
            this.toolStripMenuItem9,
            this.importFromActiveDirectoryToolStripMenuItem,
            this.toolStripMenuItem8,
            this.menuFileExit});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// menuFileNew
			// 
			this.menuFileNew.Image = global::DALNERIO.Properties.Resources.NewDocumentHS;
			this.menuFileNew.Name = "menuFileNew";
			this.menuFileNew.Size = new System.Drawing.Size(222, 22);
			this.menuFileNew.Text = "New...";
			this.menuFileNew.Click += new System.EventHandler(this.menuFileNew_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(219, 6);
			// 
			// importFromActiveDirectoryToolStripMenuItem
			// 
			this.importFromActiveDirectoryToolStripMenuItem.Image = global::DALNERIO.Properties.Resources.book_active_directory;
			this.importFromActiveDirectoryToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.importFromActiveDirectoryToolStripMenuItem.Name = "importFromActiveDirectoryToolStripMenuItem";
			this.importFromActiveDirectoryToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
			this.importFromActiveDirectoryToolStripMenuItem.Text = "Import from Active Directory";
			this.importFromActiveDirectoryToolStripMenuItem.Click += new System.EventHandler(this.importFromActiveDirectoryToolStripMenuItem_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(219, 6);
			// 
			// menuFileExit
			// 
			this.menuFileExit.Name = "menuFileExit";
			this.menuFileExit.Size = new System.Drawing.Size(222, 22);
			this.menuFileExit.Text = "Exit";
			this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
			// 
			// actionToolStripMenuItem
			// 
			this.actionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuActionTestAll,
            this.toolStripMenuItem2,
            this.menuActionTest,
            this.suspendToolStripMenuItem,
            this.menuActionProperties,
            this.clearWarningToolStripMenuItem,
            this.menuActionDelete,
            this.toolStripMenuItem3,
            this.pauseScheduledTestsToolStripMenuItem});
			this.actionToolStripMenuItem.Name = "actionToolStripMenuItem";
			this.actionToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
			this.actionToolStripMenuItem.Text = "Action";
			// 
			// menuActionTestAll
			// 
			this.menuActionTestAll.Image = global::DALNERIO.Properties.Resources.Run;
			this.menuActionTestAll.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuActionTestAll.Name = "menuActionTestAll";
			this.menuActionTestAll.Size = new System.Drawing.Size(171, 22);
			this.menuActionTestAll.Text = "Test All";
			this.menuActionTestAll.Click += new System.EventHandler(this.menuActionTestAll_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(168, 6);
			// 
			// menuActionTest
			// 
			this.menuActionTest.Image = global::DALNERIO.Properties.Resources.PlayHS;
			this.menuActionTest.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.menuActionTest.Name = "menuActionTest";
			this.menuActionTest.Size = new System.Drawing.Size(171, 22);
			this.menuActionTest.Text = "Test Selected";
			this.menuActionTest.Click += new System.EventHandler(this.menuActionTest_Click);
			// 
			// suspendToolStripMenuItem
			// 
			this.suspendToolStripMenuItem.Image = global::DALNERIO.Properties.Resources.PauseHS;
			this.suspendToolStripMenuItem.Name = "suspendToolStripMenuItem";
			this.suspendToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.suspendToolStripMenuItem.Text = "Suspend Selected";
			this.suspendToolStripMenuItem.Click += new System.EventHandler(this.suspendToolStripMenuItem_Click);
			// 
			// menuActionProperties
			// 
			this.menuActionProperties.Image = global::DALNERIO.Properties.Resources.PropertiesHS;
			this.menuActionProperties.Name = "menuActionProperties";
			this.menuActionProperties.Size = new System.Drawing.Size(171, 22);
			this.menuActionProperties.Text = "Properties";
			this.menuActionProperties.Click += new System.EventHandler(this.menuActionProperties_Click);
			// 
			// clearWarningToolStripMenuItem
			// 
			this.clearWarningToolStripMenuItem.Enabled = false;
			this.clearWarningToolStripMenuItem.Image = global::DALNERIO.Properties.Resources.warning;
			this.clearWarningToolStripMenuItem.Name = "clearWarningToolStripMenuItem";
			this.clearWarningToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.clearWarningToolStripMenuItem.Text = "Clear Warning";
			this.clearWarningToolStripMenuItem.Click += new System.EventHandler(this.clearWarningToolStripMenuItem_Click);
			// 
			// menuActionDelete
			// 
			this.menuActionDelete.Image = global::DALNERIO.Properties.Resources.DeleteHS;
			this.menuActionDelete.Name = "menuActionDelete";
			this.menuActionDelete.Size = new System.Drawing.Size(171, 22);
			this.menuActionDelete.Text = "Delete";
			this.menuActionDelete.Click += new System.EventHandler(this.menuActionDelete_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(168, 6);
			// 
			// pauseScheduledTestsToolStripMenuItem
			// 
			this.pauseScheduledTestsToolStripMenuItem.Image = global::DALNERIO.Properties.Resources.clock;
			this.pauseScheduledTestsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.pauseScheduledTestsToolStripMenuItem.Name = "pauseScheduledTestsToolStripMenuItem";
			this.pauseScheduledTestsToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.pauseScheduledTestsToolStripMenuItem.Text = "Automatic Testing";
			this.pauseScheduledTestsToolStripMenuItem.Click += new System.EventHandler(this.pauseScheduledTestsToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuActionOptions});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.toolsToolStripMenuItem.Text = "Tools";
			// 
			// menuActionOptions
			// 
			this.menuActionOptions.Image = global::DALNERIO.Properties.Resources.OptionsHS;
			this.menuActionOptions.Name = "menuActionOptions";
			this.menuActionOptions.Size = new System.Drawing.Size(134, 22);
			this.menuActionOptions.Text = "Options...";
			this.menuActionOptions.Click += new System.EventHandler(this.menuActionOptions_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serviceMonitorHomepageToolStripMenuItem,
            this.toolStripMenuItem7,
            this.registerToolStripMenuItem,
            this.menuAbout});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// serviceMonitorHomepageToolStripMenuItem
			// 
			this.serviceMonitorHomepageToolStripMenuItem.Name = "serviceMonitorHomepageToolStripMenuItem";
			this.serviceMonitorHomepageToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
			this.serviceMonitorHomepageToolStripMenuItem.Text = "ServiceMonitor Homepage";
			this.serviceMonitorHomepageToolStripMenuItem.Click += new System.EventHandler(this.serviceMonitorHomepageToolStripMenuItem_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(207, 6);
			// 
			// registerToolStripMenuItem
			// 
			this.registerToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
			this.registerToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
			this.registerToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
			this.registerToolStripMenuItem.Text = "Register...";
			this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
			// 
			// menuAbout
			// 
			this.menuAbout.Name = "menuAbout";
			this.menuAbout.Size = new System.Drawing.Size(210, 22);
			this.menuAbout.Text = "About...";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.BottomToolStripPanelVisible = false;
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.AutoScroll = true;
			this.toolStripContainer1.ContentPanel.Controls.Add(this.listViewMain);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.statusBar);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(534, 189);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.LeftToolStripPanelVisible = false;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.RightToolStripPanelVisible = false;
			this.toolStripContainer1.Size = new System.Drawing.Size(534, 238);
			this.toolStripContainer1.TabIndex = 9;
			this.toolStripContainer1.Text = "toolStripContainer1";
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
			// Mono sizes a tool strip panel for one row only, so the panel keeps the height of
			// both rows, the menu and the toolbar
			this.toolStripContainer1.TopToolStripPanel.AutoSize = false;
			this.toolStripContainer1.TopToolStripPanel.Height = 49;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripADImport,
            this.toolStripSeparator2,
            this.toolStripButtonTestAll,
            this.toolStripSeparator5,
            this.toolStripButtonTestSelected,
            this.toolStripButtonProperties,
            this.toolStripButtonDelete,
            this.toolStripSuspendHost,
            this.toolStripSeparator1,
            this.toolStripButtonPause,
            this.toolStripSeparator3,
            this.toolStripButtonOptions,
            this.toolStripSeparator4,
            this.toolStripSplitChangeView});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(534, 25);
			this.toolStrip1.Stretch = true;
			this.toolStrip1.TabIndex = 9;
			// 
			// toolStripButtonNew
			// 
			this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNew.Image = global::DALNERIO.Properties.Resources.NewDocumentHS;
			this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNew.Name = "toolStripButtonNew";
			this.toolStripButtonNew.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonNew.Text = "New Server";
			this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
			// 
			// toolStripADImport
			// 
			this.toolStripADImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripADImport.Image = global::DALNERIO.Properties.Resources.book_active_directory;
			this.toolStripADImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripADImport.Name = "toolStripADImport";
			this.toolStripADImport.Size = new System.Drawing.Size(23, 22);
			this.toolStripADImport.Text = "Import from Active Directory";
			this.toolStripADImport.Click += new System.EventHandler(this.toolStripADImport_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonTestAll
			// 
			this.toolStripButtonTestAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonTestAll.Image = global::DALNERIO.Properties.Resources.Run;
			this.toolStripButtonTestAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonTestAll.Name = "toolStripButtonTestAll";
			this.toolStripButtonTestAll.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonTestAll.Text = "Test All Servers";
			this.toolStripButtonTestAll.Click += new System.EventHandler(this.toolStripButtonTestAll_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonTestSelected
			// 
			this.toolStripButtonTestSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonTestSelected.Image = global::DALNERIO.Properties.Resources.PlayHS;
			this.toolStripButtonTestSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonTestSelected.Name = "toolStripButtonTestSelected";
			this.toolStripButtonTestSelected.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonTestSelected.Text = "Test Selected Servers";
			this.toolStripButtonTestSelected.Click += new System.EventHandler(this.toolStripButtonTestSelected_Click);
			// 
			// toolStripButtonProperties
			// 
			this.toolStripButtonProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonProperties.Image = global::DALNERIO.Properties.Resources.PropertiesHS;
			this.toolStripButtonProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonProperties.Name = "toolStripButtonProperties";
			this.toolStripButtonProperties.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonProperties.Text = "Properties";
			this.toolStripButtonProperties.Click += new System.EventHandler(this.toolStripButtonProperties_Click);
			// 
			// toolStripButtonDelete
			// 
			this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDelete.Image = global::DALNERIO.Properties.Resources.DeleteHS;
			this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDelete.Name = "toolStripButtonDelete";
			this.toolStripButtonDelete.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDelete.Text = "Delete Selected";
			this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
			// 
			// toolStripSuspendHost
			// 
			this.toolStripSuspendHost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSuspendHost.Image = global::DALNERIO.Properties.Resources.PauseHS;
			this.toolStripSuspendHost.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSuspendHost.Name = "toolStripSuspendHost";
			this.toolStripSuspendHost.Size = new System.Drawing.Size(23, 22);
			this.toolStripSuspendHost.Text = "Suspend Selected";
			this.toolStripSuspendHost.Click += new System.EventHandler(this.toolStripSuspendHost_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonPause
			// 
			this.toolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPause.Image = global::DALNERIO.Properties.Resources.clock;
			this.toolStripButtonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPause.Name = "toolStripButtonPause";
			this.toolStripButtonPause.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonPause.Text = "Automatic Testing";
			this.toolStripButtonPause.Click += new System.EventHandler(this.toolStripButtonPause_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonOptions
			// 
			this.toolStripButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonOptions.Image = global::DALNERIO.Properties.Resources.OptionsHS;
			this.toolStripButtonOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonOptions.Name = "toolStripButtonOptions";
			this.toolStripButtonOptions.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonOptions.Text = "Options";
			this.toolStripButtonOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripSplitChangeView
			// 
			this.toolStripSplitChangeView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSplitChangeView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.detailsToolStripMenuItem,
            this.listToolStripMenuItem,
            this.iconsToolStripMenuItem,
            this.smallIconsToolStripMenuItem});
			this.toolStripSplitChangeView.Image = global::DALNERIO.Properties.Resources.ThumbnailView;
			this.toolStripSplitChangeView.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSplitChangeView.Name = "toolStripSplitChangeView";
			this.toolStripSplitChangeView.Size = new System.Drawing.Size(32, 22);
			this.toolStripSplitChangeView.Text = "Change View";
			this.toolStripSplitChangeView.ButtonClick += new System.EventHandler(this.toolStripSplitChangeView_ButtonClick);
			// 
			// detailsToolStripMenuItem
			// 
			this.detailsToolStripMenuItem.Checked = true;
			this.detailsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
			this.detailsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.detailsToolStripMenuItem.Text = "Details";
			this.detailsToolStripMenuItem.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
			// 
			// listToolStripMenuItem
			// 
			this.listToolStripMenuItem.Name = "listToolStripMenuItem";
			this.listToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.listToolStripMenuItem.Text = "List";
			this.listToolStripMenuItem.Click += new System.EventHandler(this.listToolStripMenuItem_Click);
			// 
			// iconsToolStripMenuItem
			// 
			this.iconsToolStripMenuItem.Name = "iconsToolStripMenuItem";
			this.iconsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.iconsToolStripMenuItem.Text = "Large Icons";
			this.iconsToolStripMenuItem.Click += new System.EventHandler(this.largeToolStripMenuItem_Click);
			// 
			// smallIconsToolStripMenuItem
			// 
			this.smallIconsToolStripMenuItem.Name = "smallIconsToolStripMenuItem";
			this.smallIconsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.smallIconsToolStripMenuItem.Text = "Small Icons";
			this.smallIconsToolStripMenuItem.Click += new System.EventHandler(this.smallToolStripMenuItem_Click);
			// 
			// ServiceMonitor
			// 
			this.ClientSize = new System.Drawing.Size(534, 238);
			this.Controls.Add(this.toolStripContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(282, 166);
			this.Name = "ServiceMonitor";
			this.Text = "ServiceMonitor";
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelUndefined)).EndInit();
			this.contextMenu.ResumeLayout(false);
			this.trayIconMenu.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// 0x112 is WM_SYSCOMMAND, and a wParam of 0xF060 is SC_CLOSE, the title-bar close; 0x10 is
		/// WM_CLOSE. Because &amp;&amp; binds tighter than ||, the test reads: (close command or
		/// close message) and minimizeOnClose.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// Trap minimisation to the tray if minimizeOnClose is set
			// (Mono follows SC_CLOSE with WM_CLOSE, which is trapped too)
			if ((m.Msg==0x112 && (int)m.WParam == 0xF060 || m.Msg==0x10) && minimizeOnClose)
			{
					// Minimising and then hiding leaves no taskbar button, so the tray icon, made
					// visible here, is the way back.
					this.WindowState=FormWindowState.Minimized;
					this.Hide();
					ts_TrayIconVisible(true);
			}
			else
			{
				// Every other message, and every close when minimizeOnClose is off, gets the
				// default handling.
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// These three properties read and write the tray icon directly, with no marshalling, so
		/// unlike the ts_ helpers they must be used on the UI thread.
		/// </summary>
		public string TrayIconBalloonText
		{
			get
			{
				return trayIcon.BalloonTipText;
			}
			set
			{
				trayIcon.BalloonTipText=value;
			}
		}

		public string TrayIconBalloonTitle
		{
			get
			{
				return trayIcon.BalloonTipTitle;
			}
			set
			{
				trayIcon.BalloonTipTitle=value;
			}
		}

		public ToolTipIcon TrayIconBalloonStatus
		{
			get
			{
				return trayIcon.BalloonTipIcon;
			}
			set
			{
				trayIcon.BalloonTipIcon=value;
			}
		}

		/// <summary>
		/// Rebuilds the list view from serviceMonitorHosts, keeps the selection by host name,
		/// sorts, updates the menus and sets the timer from the host count. It touches controls
		/// directly, so the worker reaches it only through ts_RefreshDisplay.
		/// </summary>
		private void RefreshDisplay()
		{
			// Names are kept because Items.Clear discards the old ListViewItem objects, so the
			// selection can only be found again by text.
			var selectedItems=new ArrayList();
			// Scan across the items and make a note of what is selected
			foreach (ListViewItem lvi in listViewMain.SelectedItems)
			{
				selectedItems.Add(lvi.SubItems[0].Text);
			}

			listViewMain.Items.Clear();
			ListViewItem lvItem;
			foreach (Host h in serviceMonitorHosts)
			{
				// The icon is picked in order of precedence: suspended (3) over unreachable (1)
				// over alert (0) over normal (2). A host that is both suspended and in alert shows
				// the pause icon.
				if (h.Suspended)
				{
					lvItem=new ListViewItem(h.HostName,3);
				}
				else if (h.Unreachable)
				{
					lvItem=new ListViewItem(h.HostName,1);
				}
				else if (h.AlertState)
				{
					lvItem=new ListViewItem(h.HostName,0);
				}
				else
				{
					lvItem=new ListViewItem(h.HostName,2);
				}
				// Sub-items follow the column order Server, Last Change, Last Check, which is the
				// index the column sorter receives.
				lvItem.SubItems.Add(h.LastChange);
				lvItem.SubItems.Add(h.LastCheck);
				listViewMain.Items.Add(lvItem);
			}

			// Sort them
			listViewMain.Sort();

			// Then restore the selected items by scanning the selectedItems arraylist which will be smaller
			for (int i=0;i<listViewMain.Items.Count;i++)
			{
				// Every item is compared with every saved name, so two hosts with the same name
				// are both reselected.
				foreach (string selItem in selectedItems)
				{
					if (listViewMain.Items[i].Text==selItem) listViewMain.Items[i].Selected=true;
				}
			}
			// and update the menus to reflect this state
			RefreshMenus();	

			// With no hosts, the timer and pause controls are switched off without changing
			// enableScheduledTests, so adding a host later brings the saved state back.
			if (serviceMonitorHosts.Count==0)
			{
				timerTestHosts.Enabled=false;
				statusBarPanelInterval.Text="No Hosts";
				toolStripButtonPause.Enabled=false;
				pauseScheduledTestsToolStripMenuItem.Enabled=false;
				suspendScheduledTestsToolStripMenuItem.Enabled=false;
			}
			else
			{
				// This sets the timer from the setting whatever its state before, so it also
				// restores a timer that a test had switched off.
				timerTestHosts.Enabled=enableScheduledTests;
				toolStripButtonPause.Enabled=true;
				pauseScheduledTestsToolStripMenuItem.Enabled=true;
				suspendScheduledTestsToolStripMenuItem.Enabled=true;
				if (enableScheduledTests)
				{
					// Left blank until the next tick writes the countdown.
					statusBarPanelInterval.Text="";
				}
				else
				{
					statusBarPanelInterval.Text="Paused";
				}
			}
		}

		/// <summary>
		/// Enables the commands for the current selection: with none selected, the per-host
		/// commands are off; with one, all are on; with several, Properties is off because its
		/// handler edits one host. Test All follows whether the list has any items.
		/// </summary>
		private void RefreshMenus()
		{
			switch (listViewMain.SelectedItems.Count)
			{
				case 0:
					menuActionDelete.Enabled=false;
					toolStripButtonDelete.Enabled=false;
					contextMenuDelete.Enabled=false;
					menuActionTest.Enabled=false;
					toolStripButtonTestSelected.Enabled=false;
					contextMenuTest.Enabled=false;
					menuActionProperties.Enabled=false;
					toolStripButtonProperties.Enabled=false;
					contextMenuProperties.Enabled=false;
					toolStripSuspendHost.Enabled=false;
					contextMenuSuspend.Enabled=false;
					suspendToolStripMenuItem.Enabled=false;
					// With nothing selected, the suspend items are also unchecked.
					toolStripSuspendHost.Checked=false;
					contextMenuSuspend.Checked=false;
					suspendToolStripMenuItem.Checked=false;
					break;
				case 1:
					menuActionDelete.Enabled=true;
					toolStripButtonDelete.Enabled=true;
					contextMenuDelete.Enabled=true;
					menuActionTest.Enabled=true;
					toolStripButtonTestSelected.Enabled=true;
					contextMenuTest.Enabled=true;
					menuActionProperties.Enabled=true;
					toolStripButtonProperties.Enabled=true;
					contextMenuProperties.Enabled=true;
					toolStripSuspendHost.Enabled=true;
					contextMenuSuspend.Enabled=true;
					suspendToolStripMenuItem.Enabled=true;
					break;
				default:
					menuActionDelete.Enabled=true;
					toolStripButtonDelete.Enabled=true;
					contextMenuDelete.Enabled=true;
					menuActionTest.Enabled=true;
					toolStripButtonTestSelected.Enabled=true;
					contextMenuTest.Enabled=true;
					// Properties needs exactly one selected host.
					menuActionProperties.Enabled=false;
					toolStripButtonProperties.Enabled=false;
					contextMenuProperties.Enabled=false;
					toolStripSuspendHost.Enabled=true;
					contextMenuSuspend.Enabled=true;
					suspendToolStripMenuItem.Enabled=true;
					break;
			}

			if (listViewMain.Items.Count==0)
			{
				menuActionTestAll.Enabled=false;
				toolStripButtonTestAll.Enabled=false;
				trayIconTestAll.Enabled=false;
			}
			else
			{
				menuActionTestAll.Enabled=true;
				toolStripButtonTestAll.Enabled=true;
				trayIconTestAll.Enabled=true;
			}

			// Suspend is checked only if every selected host is suspended. For example, with one
			// suspended and one active host it is unchecked, and clicking it flips each host
			// separately, so the two swap states.
			if (listViewMain.SelectedItems.Count>0)
			{
				var suspendState=true;
				var activeAlert=false;
				foreach (ListViewItem item in listViewMain.SelectedItems )
				{
					foreach (Host host  in serviceMonitorHosts)
					{
						if (host.HostName==item.Text)
						{
							if (!host.Suspended) suspendState=false;
							if (host.AlertState) activeAlert=true;
						}
					}
				}
				if (suspendState)
				{
					toolStripSuspendHost.Checked=true;
					contextMenuSuspend.Checked=true;
					suspendToolStripMenuItem.Checked=true;
				}
				else
				{
					toolStripSuspendHost.Checked=false;
					contextMenuSuspend.Checked=false;
					suspendToolStripMenuItem.Checked=false;
				}

				// Clear Warning is enabled when at least one selected host is in alert.
				contextMenuClear.Enabled=activeAlert;
				clearWarningToolStripMenuItem.Enabled=activeAlert;
			}
		}

		/// <summary>
		/// Writes every host to CurrentConfig.smc in the roaming application-data folder, as
		/// BinaryFormatter records placed back to back with no header or count; ReadDataFile reads
		/// them back until the end of the stream. On failure it shows an error dialog and returns.
		/// </summary>
		private void WriteDataFile()
		{
			try
			{
				string appPath=Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)+"\\dalnerio\\ServiceMonitor\\" ;
				if (!Directory.Exists(appPath)) Directory.CreateDirectory(appPath);
				// the test thread writes it too
				lock (serviceMonitorHosts)
				{
					// FileMode.Create truncates an existing file, so a failure partway leaves only
					// the hosts written so far. The lock keeps a running test from changing hosts
					// while they are written, and Monitor locks are re-entrant, so the worker can
					// call this while holding the list.
					Stream DataFile=new FileStream(appPath+"CurrentConfig.smc",FileMode.Create);
					var hostFormatter=new BinaryFormatter();
					foreach (Host h in serviceMonitorHosts)
					{
						hostFormatter.Serialize(DataFile,h) ;
					}
					DataFile.Close();
				}
			}
			catch (Exception e)
			{
				// An error occurred writing the file out - catch it, display it then exit
				// as a failure to write means bad things will happen in the next run
				var errDialog=new ErrorDialog(ApplicationStrings.AppName,ApplicationStrings.ErrWriteDataFile+ApplicationStrings.ErrorDetails+e.Message,
					ApplicationStrings.ErrorHTTP+"errwritedatafile.html",ErrorDialog.errorDialogIcon.Stop);
				errDialog.ShowDialog();
			}
		}

		/// <summary>
		/// Appends hosts from the data file to serviceMonitorHosts without clearing it first, so it
		/// is meant to run once, at start-up. Any read error, such as a missing file on first use,
		/// becomes a warning in the Windows event log, and the hosts read before the error are
		/// kept.
		/// </summary>
		private void ReadDataFile()
		{
			Stream DataFile=null;
			try
			{
				string appPath=Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)+"\\dalnerio\\ServiceMonitor\\" ;
				DataFile=new FileStream(appPath+"CurrentConfig.smc",FileMode.Open);
				var hostFormatter=new BinaryFormatter();
				// Each Deserialize call consumes one host record, and the loop ends when the
				// stream position reaches its length.
				while (DataFile.Position!=DataFile.Length)
				{
					// Add takes any object, so a record of another type would be stored and would
					// only fail later, when code iterates with foreach (Host h).
					serviceMonitorHosts.Add(hostFormatter.Deserialize(DataFile)) ;
				}
				DataFile.Close();
			}
			catch (Exception e)
			{
				if (DataFile!=null) DataFile.Close();
				// An error occurred reading the file - catch it, then log it as the file might
				// not exist which is a perfectly good reason to get an error, for example if this is the
				// first time ServiceMonitor has been used.  We can't log it to the alerts window as it
				// hasn't been setup yet.
				EventLog.WriteEntry(ApplicationStrings.AppName,ApplicationStrings.ErrReadDataFile+ApplicationStrings.ErrorDetails+e.Message,
					EventLogEntryType.Warning);
			}
			// Check the host count for the unregistered limitation
			if (demo && serviceMonitorHosts.Count > demoRestriction)
			{
				// The limit uses >, so 5 saved hosts are allowed and 6 clear the list and exit,
				// while menuFileNew uses >= to refuse a sixth.
				serviceMonitorHosts.Clear();
				var invalidHosts=new ErrorDialog(ApplicationStrings.AppName,ApplicationStrings.ErrTooManyHosts,
					ApplicationStrings.ErrorHTTP+"errtoomanyhosts.html",ErrorDialog.errorDialogIcon.Warn);
				invalidHosts.ShowDialog();
				Application.Exit();
			}
		}

		/// <summary>
		/// Finds the first host named hn and returns its Exclusion for the service sn. It throws
		/// when no host has that name, and it reads the shared list without taking its lock.
		/// </summary>
		public static Exclusion IsServiceExcluded(string sn,string hn)
		{
			// Cycle through to the point we find the server, then find out the exclusion type
			foreach (Host h in serviceMonitorHosts)
			{
				if (h.HostName==hn)
				{
					return h.Exclusion(sn);
				}
			}

			// The host wasn't found, so throw an exception
			throw new Exception("Unable to test a service exclusion. The following error occurred. The service '"+
				sn+"' does not exist on host '"+hn+"'.");
		}

		/// <summary>
		/// Sum of every host's AlertCount; 0 for an empty list.
		/// </summary>
		private int AlertCount()
		{
			var count=0;
			// Cycle through the hosts, getting the alert count
			foreach (Host h in serviceMonitorHosts)
			{
				count+=h.AlertCount;
			}
			return count;
		}

		/// <summary>
		/// Flattens every host's alerts into one list, skipping hosts whose count is zero.
		/// </summary>
		private ArrayList AllAlerts()
		{
			var allAlerts=new ArrayList();
			// Scan through the alerts and return all of them in a list.
			foreach (Host h in serviceMonitorHosts)
			{
				// Only check hosts that have alerts
				if (h.AlertCount>0)
				{
					foreach (Alert a in h.GetAlerts())
					{
						allAlerts.Add(a);
					}
				}
			}
			return allAlerts;
		}

		/// <summary>
		/// Runs on a worker thread started by the Test handlers. It stops the timer, tests each
		/// host named in hostsForTesting, sends out any alerts, restores the timer, writes the data
		/// file and redraws. Any exception thrown by an alert step ends the thread at that point,
		/// and the later steps do not run.
		/// </summary>
		private void TestSelectedHosts()
		{
			var alerts=new ArrayList();
			// There's been some odd behaviour where some events don't always appear when a timer based
			// test occurs, so stop the timers while testing the hosts
			var timerState=timerTestHosts.Enabled;
			// ts_TimerState uses Invoke, so the worker waits until the UI thread has switched the
			// timer off.
			ts_TimerState(false);
			// Update the status
			ts_UpdateStatusBar("Testing");
			// Cycle through the hostsForTesting list, then find it in the serviceMonitorHosts list/object
			// The list stays locked until the alerts are out, so that no host is added or removed
			// while it is read here, and a second test waits for this one
			lock (serviceMonitorHosts)
			{
				// Inside this lock only BeginInvoke may reach the UI thread, because the UI thread
				// takes the same lock in WriteDataFile and when adding or removing hosts; a
				// blocking Invoke here could wait on a thread that is waiting for this one.
				foreach (string s in hostsForTesting)
				{
					// Every host with a matching name is tested, so duplicate names are each
					// tested once per listed name.
					foreach (Host h in serviceMonitorHosts)
					{
						// Suspended hosts are not tested
						if (h.HostName==s && !h.Suspended)
						{
							// Attempt the test
							foreach (Alert a in h.PerformTest(false))
							{
								alerts.Add(a);
							}
						}
					}
				}

				// If alerts were found, then email them, display the balloon, log to the application
				// event log, and then update the host tables to indicate alerts were there
				if (alerts.Count>0 )
				{
					// If host merge is set then send email alerts per host
					if (emailMerge)
					{
						SendHostEmailAlerts(alerts);
					}
					// else use the serviceMonitor style
					else
					{
						SendServiceEmailAlerts(alerts);
					}
					// Dispatch order is email, commands, balloon, event log, then host state; a
					// failure in an earlier step skips the later ones.
					RunAlertCommands(alerts);
					if (alertUseBalloon) DisplayBalloonAlert(alerts);
					if (useApplicationLog) WriteApplicationLogAlerts(alerts);
					// This sets the alert flags and event texts that the final redraw turns into
					// warning icons.
					WriteHostEvents(alerts);
				}
			}
			// Restore the timer state
			ts_TimerState(timerState);

			//Update the status
			if (timerState)
			{
				// "Resuming" or "Paused" shows until the next timer tick overwrites it with the
				// countdown.
				ts_UpdateStatusBar("Resuming");
			}
			else
			{
				ts_UpdateStatusBar("Paused");
			}
			// Update the data file
			WriteDataFile();
			// Update the display which includes things like the colour of hosts
			ts_RefreshDisplay();
		}

		/// <summary>
		/// Sends one merged email per host that has alerts in this batch, to the host's own address
		/// or the default one. Hosts with neither email nor defaults enabled, or whose chosen
		/// recipient is empty, are skipped, as is a host whose only alert is a host-down alert. For
		/// example, two service alerts on one host give one email listing both.
		/// </summary>
		private void SendHostEmailAlerts(ArrayList alerts)
		{
			//cycle through the serviceMonitorHosts host list, finding a host that needs an alert
			foreach (Host h in serviceMonitorHosts)
			{
				if (h.AlertUseEmail || h.AlertUseDefaults)
				{
					if (h.AlertUseDefaults && defaultAlertEmailTo==string.Empty)
					{
						// Ignore this host - global defaults specified but no TO entry
					}
					else if (!h.AlertUseDefaults && h.AlertEmailTo==string.Empty)
					{
						// Ignore this host - host specified but also no TO entry
					}
					else
					{
						// Copy all the alerts on this host into a new list for email purposes
						var alertsToSend=new ArrayList();
						foreach (Alert a in alerts)
						{
							if (h.HostName==a.HostName)
							{
								alertsToSend.Add(a);
							}
						}
						// Don't send an email if there isn't any alerts for this host
						if (alertsToSend.Count>0)
						{
							// Check for host down. If it's a host down we don't want to send one email per
							// host (all of them are down), so we stop the email now.
							bool hostDown=true;
							foreach (Alert a in alertsToSend)
							{
								// Check the type. If it isn't a host we can't send a host down email.
								// If it is, and that's the only alert for this host then we stop
								// sending this email as all other services are OK.
								if (a is HostAlert)
								{
									var hostAlert=(HostAlert)a;
									if (hostAlert.Alert!=HostAlert.HostAlertType.HostDown)
									{
										hostDown=false;
									}
									// A host alert must be the only alert for its host in a batch;
									// otherwise this throws before any email for that host is
									// sent.
									if (alertsToSend.Count!=1)
									{
										throw new Exception("Illegal number of alerts for a host with a HostAlert");
									}
								}
								if (a is ServiceAlert) hostDown=false;
							}
							// Only send the email if the host is available
							if (!hostDown)
							{								
								// This host has alerts. Cycle through them and send one email per host
								var sendTo=string.Empty;
								string emailBody;
								// The intro wording changes only between one event and several.
								if (alertsToSend.Count==1)
								{
									emailBody="The following event has occurred on host '"+h.HostName+"'.\r\n\r\n";
								}
								else
								{
									emailBody="The following events have occurred on host '"+h.HostName+"'.\r\n\r\n";
								}
								foreach (Alert a in alertsToSend)
								{
									// If it's a HostAlert
									if (a is HostAlert)
									{
										var hA=(HostAlert)a;
										emailBody+=hA.EmailAlertText+"\r\n\r\n";
									}
									// If it's a service alert
									else if (a is ServiceAlert)
									{
										var sA=(ServiceAlert)a;
										emailBody+=sA.EmailAlertText+"\r\n\r\n";
									}
									// Otherwise it's an exception/bug somewhere in the know-how
									else
									{
										throw new Exception("Illegal Alert type in SendHostEmailAlerts");
									}
									// Determine who to send the email to
									if (!h.AlertUseDefaults)
									{
										sendTo=h.AlertEmailTo;
									}
									else
									{
										sendTo=defaultAlertEmailTo;
									}
								}//foreach a
								// Sender and subject are the global defaults for every host; only
								// the recipient varies.
								SMTPMailer.SendEmail(defaultAlertEmailFrom,sendTo,string.Empty,string.Empty,
									defaultAlertEmailSubject,emailBody,SMTPServer,SMTPPort,SMTPAuth,SMTPUsername,SMTPPassword);
							}// If !hostDown
						}//if count
					}//if nodefaults
				}
			}//foreach h
		}

		/// <summary>
		/// Sends one email per alert to that alert's EmailTo, skipping alerts whose address is
		/// empty. Here hostDown is true when the email may go, and only a HostDown host alert
		/// clears it.
		/// </summary>
		private void SendServiceEmailAlerts(ArrayList alerts)
		{
			//cycle through the alert list, generating an email for each alert.
			foreach (Alert a in alerts)
			{
				// Set to false when the host is down, which stops the email being sent
				var hostDown=true;
				var emailBody="The following event has occurred on host '"+a.HostName+"'.\r\n\r\n";
				// Determine the alert type
				// If it's a HostAlert
				if (a is HostAlert)
				{
					var hA=(HostAlert)a;
					emailBody+=hA.EmailAlertText;
					if (hA.Alert==HostAlert.HostAlertType.HostDown) hostDown=false;
				}
				// If it's a service alert
				else if (a is ServiceAlert)
				{
					var sA=(ServiceAlert)a;
					emailBody+=sA.EmailAlertText;
				}
				// Otherwise it's an exception/bug somewhere in the know-how
				else
				{
					throw new Exception("Illegal Alert type in SendHostEmailAlerts");
				}
				var sendTo=a.EmailTo;
				if (sendTo!=string.Empty)
				{
					// Only an empty To: as a default value stops further sending - otherwise try it.
					if (hostDown)
					{
						SMTPMailer.SendEmail(defaultAlertEmailFrom,sendTo,string.Empty,string.Empty,
							defaultAlertEmailSubject,emailBody,SMTPServer,SMTPPort,SMTPAuth,SMTPUsername,SMTPPassword);
					}
				}
			}//foreach
		}

		/// <summary>
		/// Starts each alert's command, except host alerts of types other than HostDown, after
		/// filling the parameter placeholders. For example, "-host %h -svc %s" on a service alert
		/// for Spooler on SRV1 becomes "-host SRV1 -svc Spooler". An empty command starts nothing,
		/// and a failing Process.Start throws out of the worker.
		/// </summary>
		private void RunAlertCommands(ArrayList alerts)
		{
			// Run any commands that have been set for the alerts
			foreach (Alert a in alerts)
			{
				// Need to determine the type - only host down host alerts and service alerts
				// run a command.
				var hostDown=true;
				if (a is HostAlert)
				{
					var hA=(HostAlert)a;
					if (hA.Alert!=HostAlert.HostAlertType.HostDown) hostDown=false;
				}
				if (hostDown!=false)
				{
					var command=a.RunCommand;
					var parameters=a.CommandParameters;
					// Change %h/%H to host name
					parameters=parameters.Replace("%h",a.HostName);
					parameters=parameters.Replace("%H",a.HostName);
					// Change %d/%D to time
					parameters=parameters.Replace("%d",a.AlertTime.ToString());
					parameters=parameters.Replace("%D",a.AlertTime.ToString());
					// Depending on type, change %s/%S to service name and the %a to balloon alert
					if (a is HostAlert)
					{
						var hA=(HostAlert)a;
						// A host alert has no service, so the service name is blanked
						parameters=parameters.Replace("%s",string.Empty);
						parameters=parameters.Replace("%S",string.Empty);
						parameters=parameters.Replace("%a",hA.BalloonAlertText);
						parameters=parameters.Replace("%A",hA.BalloonAlertText);
						// Update %T/%t text
						parameters=parameters.Replace("%t",hA.AlertText);
						parameters=parameters.Replace("%T",hA.AlertText);
					}
					else if (a is ServiceAlert)
					{
						var sA=(ServiceAlert)a;
						parameters=parameters.Replace("%t",sA.StateText);
						parameters=parameters.Replace("%T",sA.StateText);
						parameters=parameters.Replace("%a",sA.BalloonAlertText);
						parameters=parameters.Replace("%A",sA.BalloonAlertText);
						parameters=parameters.Replace("%s",sA.ServiceName);
						parameters=parameters.Replace("%S",sA.ServiceName);
					}
					else
					{
						throw new Exception("Illegal Alert type in RunAlertCommands");
					}

					if (command!=string.Empty)
					{
						// The argument-less overload is used when no parameters remain after
						// replacement.
						if (parameters==string.Empty)
							Process.Start(command);
						else
							Process.Start(command,parameters);
					}
				}
			}//foreach
		}

		/// <summary>
		/// Shows one balloon per batch: a single alert shows its own text, unless it is a host-down
		/// alert, which shows nothing. Several alerts always show the generic text, even if some
		/// are host-down. A single alert of neither type also gets the generic text.
		/// </summary>
		private void DisplayBalloonAlert(ArrayList alerts)
		{
			// Default balloon string (for multiple alerts)
            string balloon = "Mutliple alerts have been generated. Click this text to open the ServiceMonitor application.";

			// Check for host down. If it's a host down we don't want a balloon alert...so were done if it is.
			if (alerts.Count==1)
			{
				var alert=(Alert)alerts[0];
				// Check the type. If it is a host alert and the host is down, no balloon is shown.
				if (alert is HostAlert)
				{
					var hostAlert=(HostAlert)alert;
					if (hostAlert.Alert==HostAlert.HostAlertType.HostDown)
					{
						return;
					}
					else
					{
						balloon=hostAlert.BalloonAlertText;
					}
				}
				else if (alert is ServiceAlert)
				{
					balloon=((ServiceAlert)alert).BalloonAlertText;
				}
			}
			// If there's more than 1 alert, display the mass balloon, otherwise display the specific balloon
			ts_TrayIconShowBalloonTip(defaultAlertBalloonTimeOut,"ServiceMonitor Alert!",balloon,
				ToolTipIcon.Warning);                                               
		}

		/// <summary>
		/// Writes one warning entry covering the whole batch, one line per alert, under the literal
		/// source "ServiceMonitor", whereas ReadDataFile logs under ApplicationStrings.AppName.
		/// </summary>
		private void WriteApplicationLogAlerts(ArrayList alerts)
		{
			var logEntry="ServiceMonitor has detected the following changes in the hosts it is monitoring.\r\n\r\n";
			foreach (Alert a in alerts)
			{
				if (a is HostAlert)
				{
					var hostAlert=(HostAlert)a;
					logEntry+=hostAlert.ApplicationLogText+"\r\n";
				}
				else if (a is ServiceAlert)
				{
					var serviceAlert=(ServiceAlert)a;
					logEntry+=serviceAlert.ApplicationLogText+"\r\n";
				}
				// Catch something that isn't either of the alert types - this
				// is a belt and braces approach. It isn't going to happen, but you never
				// know if something changes behind the scenes in the Host or Alert objects...
				else
				{
					logEntry+="Unspecified error type on "+a.HostName+"\r\n";
				}
			}

			EventLog.WriteEntry("ServiceMonitor",logEntry,EventLogEntryType.Warning);
		}

		/// <summary>
		/// Records alerts on their hosts: a host alert other than HostDown sets AlertState, which
		/// stays set until Clear Warning, and a service alert adds its event text to the host.
		/// HostDown alerts change nothing here.
		/// </summary>
		private void WriteHostEvents(ArrayList alerts)
		{
			foreach (Alert a in alerts)
			{
				if (a is HostAlert)
				{
					var hA=(HostAlert)a;
					if (hA.Alert!=HostAlert.HostAlertType.HostDown)
					{
						foreach (Host h in serviceMonitorHosts)
						{
							if (h.HostName==a.HostName) h.AlertState=true;
						}
					}
				}

				if (a is ServiceAlert)
				{
					var sA=(ServiceAlert)a;
					foreach (Host h in serviceMonitorHosts)
					{
						if (h.HostName==a.HostName) h.AddHostEvent(sA.EventLogText);
					}
				}
			}
		}

		private delegate void cb_TrayIconVisible(bool visible);
		/// <summary>
		/// Each ts_ helper calls itself through the control's Invoke when it is on another thread,
		/// then does the work on the UI thread; Invoke blocks the caller until that work is done.
		/// </summary>
		private void ts_TrayIconVisible(bool visible)
		{
			if (this.InvokeRequired)
			{
				cb_TrayIconVisible d=new cb_TrayIconVisible(ts_TrayIconVisible); 
				this.Invoke(d,new object[] {visible});
			}
			else
			{
				trayIcon.Visible=visible;
			}
		}

		delegate void cb_TrayIconShowBalloonTip(int timeOut, string title, string message, ToolTipIcon icon) ;
		/// <summary>
		/// Balloons need a visible icon, so when minimizeOnClose is off the icon is shown here and
		/// hidden again when the balloon closes.
		/// </summary>
		private void ts_TrayIconShowBalloonTip(int timeOut, string title, string message, ToolTipIcon icon)
		{
			if (this.InvokeRequired)
			{
				cb_TrayIconShowBalloonTip d=new cb_TrayIconShowBalloonTip(ts_TrayIconShowBalloonTip);
				// not waited for: the test that shows the balloon holds the host list
				this.BeginInvoke(d,new object[]{timeOut,title,message,icon});
			}
			else
			{
				// Made the balloon textclickable to enable the program to be brought up in a min to tray setup
				if (!minimizeOnClose) ts_TrayIconVisible(true);
				trayIcon.ShowBalloonTip(timeOut,title,message,icon);
			}
		}

		delegate void cb_UpdateStatusBar(string text);
		/// <summary>
		/// Sets the status text from any thread.
		/// </summary>
		private void ts_UpdateStatusBar(string text)
		{
			if (this.InvokeRequired)
			{
				cb_UpdateStatusBar d=new cb_UpdateStatusBar(ts_UpdateStatusBar);
				this.Invoke(d,new object[]{text});
			}
			else
			{
				statusBarPanelInterval.Text=text;
			}
		}

		delegate void cb_TimerState(bool enabled);
		/// <summary>
		/// Sets the timer from any thread; the worker uses it to stop and restore scheduled
		/// testing.
		/// </summary>
		private void ts_TimerState(bool enabled)
		{
			if (this.InvokeRequired)
			{
				cb_TimerState d=new cb_TimerState(ts_TimerState);
				this.Invoke(d,new object[] {enabled});
			}
			else
			{
				timerTestHosts.Enabled=enabled;
			}
		}

		delegate void cb_RefreshDisplay();
		/// <summary>
		/// Lets the worker redraw the list after a test.
		/// </summary>
		private void ts_RefreshDisplay()
		{
			if (this.InvokeRequired)
			{
				cb_RefreshDisplay d=new cb_RefreshDisplay(ts_RefreshDisplay);
				this.Invoke(d,new object[] {});
			}
			else
			{
				RefreshDisplay();
			}
		}

		private void listViewMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshMenus();
		}

		/// <summary>
		/// Runs on the UI thread once a second. With pollInterval 120, the first tick shows "119
		/// seconds" and the 120th shows "0 seconds", then resets the count and starts Test All. The
		/// test switches the timer off while it runs, so counting starts again at 119 afterwards.
		/// </summary>
		private void timerTestHosts_Tick(object sender, EventArgs e)
		{
			// Sync with main thread counter
			timerElapsed++;
			// Display time remaining
			statusBarPanelInterval.Text=Convert.ToString(pollInterval-timerElapsed)+" seconds";
			// Time elapsed, do it
			if (timerElapsed>=pollInterval)
			{
				timerElapsed=0;
				// Fake out the sender to call the Test All option correctly
				this.menuActionTestAll_Click(sender,e);
			}
		}

		private void trayIcon_BalloonTipClicked(object sender, EventArgs e)
		{
			// Show must come first, because the window may have been hidden by WndProc as well as
			// minimised.
			this.Show();
			this.WindowState=FormWindowState.Normal;
		}

		private void trayIcon_BalloonTipClosed(object sender, EventArgs e)
		{
			// Without minimize-to-tray, the icon is there only for balloons, so it is removed when
			// one closes; with it, the icon stays as the way back to the hidden window.
			if (!minimizeOnClose) ts_TrayIconVisible(false);
		}

		private void trayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button==MouseButtons.Left)
			{
				this.Show();
				this.WindowState=FormWindowState.Normal;
			}
		}

		/// <summary>
		/// Clicking the sorted column reverses its order; clicking another column sorts that column
		/// ascending.
		/// </summary>
		private void listViewMain_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			ListView thisListView=(ListView)sender;
			if (e.Column==this.lvwColumnSorter.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (this.lvwColumnSorter.Order==SortOrder.Ascending)
				{
					this.lvwColumnSorter.Order=SortOrder.Descending ;
				}
				else
				{
					this.lvwColumnSorter.Order=SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				this.lvwColumnSorter.SortColumn=e.Column;
				this.lvwColumnSorter.Order=SortOrder.Ascending;
			}
			// Perform the sort with these new sort options.
			thisListView.Sort();
		}

		/// <summary>
		/// Properties is opened only for a single selection, matching the menu rule in
		/// RefreshMenus.
		/// </summary>
		private void listViewMain_DoubleClick(object sender, EventArgs e)
		{
			// Only a single selected item can have its properties changed
			if (listViewMain.SelectedItems.Count==1)
			{
				menuActionProperties_Click(sender,e);
			}
		}


		/// <summary>
		/// The tray, context-menu and toolbar handlers below forward to the main menu handlers, so
		/// each action's logic lives in one place.
		/// </summary>
		private void trayIconTestAll_Click(object sender, EventArgs e)
		{
			menuActionTestAll_Click(sender,e);
		}

		private void contextMenuTest_Click(object sender, EventArgs e)
		{
			menuActionTest_Click(sender,e);
		}

		private void contextMenuProperties_Click(object sender, EventArgs e)
		{
			menuActionProperties_Click(sender, e);
		}

		private void contextMenuDelete_Click(object sender, EventArgs e)
		{
			menuActionDelete_Click(sender,e);
		}

		/// <summary>
		/// Clears the alert flag on every host whose name matches a selected item, then saves and
		/// redraws, so each icon falls back to the next state in RefreshDisplay's order of
		/// precedence.
		/// </summary>
		private void contextMenuClear_Click(object sender, EventArgs e)
		{
			// cycle through the selected items, setting the alert state to false.
			foreach (ListViewItem lvi in listViewMain.SelectedItems)
			{
				foreach (Host h in serviceMonitorHosts)
				{
					if (h.HostName==lvi.SubItems[0].Text)
					{
						h.AlertState=false;
					}
				}
			}
			WriteDataFile();
			RefreshDisplay();	
		}

		/// <summary>
		/// Asks for confirmation, then removes the hosts with the selected names. Each Remove ends
		/// the host-list enumeration through the exception the catch ignores, so with duplicate
		/// names only the first match is removed per selected item.
		/// </summary>
		private void menuActionDelete_Click(object sender, EventArgs e)
		{
			// Check if the user really wants to proceed with the delete.  If they do, then
			// proceed otherwise just return
			var qMsg=ApplicationStrings.TxtAreYouSureDelete;
			if (listViewMain.SelectedItems.Count>1) qMsg=ApplicationStrings.TxtAreYouSureDeleteMultiple;
			if (MessageBox.Show(qMsg,ApplicationStrings.TxtServiceMonitorWarning,
				MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
			{
				foreach (ListViewItem lvi in listViewMain.SelectedItems)
				{
					try
					{
						foreach (Host h in serviceMonitorHosts)
						{
							if (h.HostName==lvi.SubItems[0].Text)
							{
								// The lock makes the removal wait for a running test, which holds
								// the same lock until its alerts are out.
								lock (serviceMonitorHosts) serviceMonitorHosts.Remove(h);
								// If the last host was just deleted, then check the scheduled tests
								// and if they're on turn them off first
								if (serviceMonitorHosts.Count==0)
								{
									// Removing the last host while testing is on calls the pause
									// toggle, which also saves EnableScheduledTests as false, so a
									// host added later starts paused.
									if (enableScheduledTests) toolStripButtonPause_Click(sender,e);
									RefreshDisplay();
									RefreshMenus();
									WriteDataFile();
									return;
								}
							}
						}
					}
					// Removing a host ends the enumeration of the host list; the exception is
					// caught and the next selected item is processed.
					catch
					{
					}
				}
				// Redraw, menus and file write run once after all deletions.
				RefreshDisplay();	
				RefreshMenus();
				WriteDataFile();
			}
		}

		/// <summary>
		/// Queues every host shown in the list view, then starts a new foreground thread for each
		/// click; a foreground thread keeps the process alive until it finishes, even after the
		/// window closes.
		/// </summary>
		private void menuActionTestAll_Click(object sender, EventArgs e)
		{
			hostsForTesting=new ArrayList();
			foreach (ListViewItem lvi in listViewMain.Items)
			{
				hostsForTesting.Add(lvi.SubItems[0].Text) ;
			}
			var testThread=new Thread(this.TestSelectedHosts);
			testThread.Start();
		}

		/// <summary>
		/// After the modal dialog closes, the timer and the pause controls are set from whatever
		/// enableScheduledTests then holds.
		/// </summary>
		private void menuActionOptions_Click(object sender, EventArgs e)
		{
			var optionsDlg=new Options();
			optionsDlg.ShowDialog(this);
			// Scheduled tests check first
			this.timerTestHosts.Enabled=enableScheduledTests;
			if (!enableScheduledTests)
			{
				statusBarPanelInterval.Text="Paused";
			}
			toolStripButtonPause.Checked=enableScheduledTests;
			pauseScheduledTestsToolStripMenuItem.Checked=enableScheduledTests;
			suspendScheduledTestsToolStripMenuItem.Checked=enableScheduledTests;
		}


		/// <summary>
		/// Refuses a new host once a demo install holds 5, the restricted count. Otherwise it runs
		/// the wizard on a fresh Host and adds the result only if its HostName is no longer empty,
		/// which is how a cancel is detected. The file is rewritten either way.
		/// </summary>
		private void menuFileNew_Click(object sender, EventArgs e)
		{
			// Check if we can add more hosts or if we are unregistered
			if (demo && serviceMonitorHosts.Count>=demoRestriction)
			{
				MessageBox.Show("The unregistered version of Service Monitor will only allow a total of "+
					demoRestriction.ToString()+" hosts to be added.",
					"ServiceMonitor is unregistered",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else
			{
				var newHost=new Host();
				var newHostWiz=new NewHostWizard();
				newHostWiz.HostDetails=newHost;
				newHostWiz.ShowDialog(this);
				newHost=newHostWiz.HostDetails;
				// If they did actually add the host (rather than cancel) then update the properties.
				// Note: the added host must come out of the constructor with the parameter
				// host name = "", so that if it's "" we know it was cancelled
				if (newHost.HostName!="")
				{
					lock (serviceMonitorHosts) serviceMonitorHosts.Add(newHost);
					RefreshDisplay();
				}
				WriteDataFile();
			}
		}

		/// <summary>
		/// Ends the message loop; the constructor, returning from Application.Run, then hides the
		/// tray icon.
		/// </summary>
		private void menuFileExit_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Like Test All, but queues only the selected hosts.
		/// </summary>
		private void menuActionTest_Click(object sender, EventArgs e)
		{
			hostsForTesting=new ArrayList();
			foreach (ListViewItem lvi in listViewMain.SelectedItems)
			{
				hostsForTesting.Add(lvi.SubItems[0].Text) ;
			}
			var testThread=new Thread(this.TestSelectedHosts);
			testThread.Start();
		}

		/// <summary>
		/// Opens the Properties dialog for the first host whose name matches a selection, removes
		/// the original object from the list and adds the dialog's HostDetails at the end. Editing
		/// therefore moves the host to the end of the saved file, while display order comes from
		/// sorting.
		/// </summary>
		private void menuActionProperties_Click(object sender, EventArgs e)
		{
			// noHost is true once a host has been found: it stops a second dialog, and the Add and
			// error branches below test it.
			var noHost=false;
			var foundHost=false;

			var hostDetails=new Host();
			// run the properties dialog, carefully!
			try
			{
				// this only allowed one at a time (menu disabled otherwise) as multiple selects failed test anyway.
				foreach (ListViewItem lvi in listViewMain.SelectedItems)
				{
					foreach (Host h in serviceMonitorHosts)
					{
						// The dialog is modal and runs without the list lock, so a test can run
						// while it is open.
						if (h.HostName==lvi.SubItems[0].Text && !noHost)
						{
							noHost=true;
							foundHost=true;
							hostDetails=h;
							var hostProperties=new HostProperties();
							hostProperties.HostDetails=hostDetails;
							hostProperties.ShowDialog();
							hostDetails=hostProperties.HostDetails;
						}
						// foundHost is set and cleared within the same pass, so the Remove applies
						// only to the host just edited; removing during the foreach makes the next
						// step throw, which the empty catch uses to end both loops.
						if (foundHost)
						{
							foundHost=false;
							lock (serviceMonitorHosts) serviceMonitorHosts.Remove(h);
						}
					}
				}
			}
			catch
			{
			};
			// Give it back to the list
			if (noHost)
			{
				// Re-adding under the lock puts the edited host back and makes it visible to tests
				// again.
				lock (serviceMonitorHosts) serviceMonitorHosts.Add(hostDetails);
				RefreshDisplay();	
				WriteDataFile() ;
			}
			// And handle the fumble case
			else
			{
				ErrorDialog errDialog=new ErrorDialog(ApplicationStrings.AppName,ApplicationStrings.ErrPropertiesNoHost,
					ApplicationStrings.ErrorHTTP+"errpropertiesnohost.html",ErrorDialog.errorDialogIcon.Stop);
				errDialog.ShowDialog();
			}
		}

		private void menuViewRefresh_Click(object sender, EventArgs e)
		{
			RefreshDisplay();
		}

		private void clearWarningToolStripMenuItem_Click(object sender, EventArgs e)
		{
			contextMenuClear_Click(sender,e);
		}

		/// <summary>
		/// demo is read again after the dialog closes, so a successful registration hides the menu
		/// item at once.
		/// </summary>
		private void registerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var regDialog=new Registration() ;
			regDialog.ShowDialog(this);
			if (!demo) registerToolStripMenuItem.Visible=false;
		}

		/// <summary>
		/// Opens the home page through the shell, falling back to xdg-open when the shell start
		/// throws Win32Exception.
		/// </summary>
		private void serviceMonitorHomepageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start(ApplicationStrings.AppHomePage);
			}
			catch (Win32Exception)
			{
				// Mono's shell execute does not hand an address on to the desktop's opener
				Process.Start("xdg-open",ApplicationStrings.AppHomePage);
			}
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			menuFileExit_Click(sender,e);
		}

		private void openServiceMonitorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Show();
			this.WindowState=FormWindowState.Normal;
		}

		private void menuAbout_Click(object sender, EventArgs e)
		{
			var aboutDlg=new AboutBox1();
			aboutDlg.ShowDialog(this);
		}

		/// <summary>
		/// Flips scheduled testing based on the timer's actual Enabled state, updates all three
		/// check marks and the status text, and saves the new setting to the registry. Registry
		/// failures are ignored, so the change then lasts only for this session.
		/// </summary>
		private void suspendScheduledTestsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(timerTestHosts.Enabled)
			{
				timerTestHosts.Enabled=false;
				statusBarPanelInterval.Text="Paused";
				toolStripButtonPause.Checked=false;
				pauseScheduledTestsToolStripMenuItem.Checked=false;
				suspendScheduledTestsToolStripMenuItem.Checked=false;
				enableScheduledTests=false;
			}
			else
			{
				timerTestHosts.Enabled=true;
				statusBarPanelInterval.Text="Resuming";
				toolStripButtonPause.Checked=true;
				pauseScheduledTestsToolStripMenuItem.Checked=true;
				suspendScheduledTestsToolStripMenuItem.Checked=true;
				enableScheduledTests=true;
			}
			// And update the registry
			try
			{
				var regKey=Registry.CurrentUser.OpenSubKey(regPath,true);
				// SetValue stores the bool as the string "True" or "False", which the
				// constructor's Convert.ToBoolean reads back.
				regKey.SetValue("EnableScheduledTests",enableScheduledTests);
				regKey.Close();
			}
			catch
			{
			}
		}

		private void pauseScheduledTestsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			suspendScheduledTestsToolStripMenuItem_Click(sender,e);
		}

		private void toolStripButtonNew_Click(object sender, EventArgs e)
		{
			menuFileNew_Click(sender,e);
		}

		private void toolStripButtonTestSelected_Click(object sender, EventArgs e)
		{
			menuActionTest_Click(sender,e);
		}

		private void toolStripButtonProperties_Click(object sender, EventArgs e)
		{
			menuActionProperties_Click(sender,e);
		}

		private void toolStripButtonDelete_Click(object sender, EventArgs e)
		{
			menuActionDelete_Click(sender,e);
		}

		private void toolStripButtonPause_Click(object sender, EventArgs e)
		{
			suspendScheduledTestsToolStripMenuItem_Click(sender,e);
		}

		private void toolStripButtonOptions_Click(object sender, EventArgs e)
		{
			menuActionOptions_Click(sender,e);
		}

		/// <summary>
		/// The four view handlers set the list view's view and keep exactly one of the four menu
		/// items checked.
		/// </summary>
		private void detailsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			listViewMain.View=View.Details;
			detailsToolStripMenuItem.Checked=true;
			iconsToolStripMenuItem.Checked=false;
			listToolStripMenuItem.Checked=false;
			smallIconsToolStripMenuItem.Checked=false;

		}

		private void largeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			listViewMain.View=View.LargeIcon;
			detailsToolStripMenuItem.Checked=false;
			iconsToolStripMenuItem.Checked=true;
			listToolStripMenuItem.Checked=false;
			smallIconsToolStripMenuItem.Checked=false;
		}

		private void listToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			listViewMain.View=View.List;
			detailsToolStripMenuItem.Checked=false;
			iconsToolStripMenuItem.Checked=false;
			listToolStripMenuItem.Checked=true;
			smallIconsToolStripMenuItem.Checked=false;
		}

		private void smallToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			listViewMain.View=View.SmallIcon;
			detailsToolStripMenuItem.Checked=false;
			iconsToolStripMenuItem.Checked=false;
			listToolStripMenuItem.Checked=false;
			smallIconsToolStripMenuItem.Checked=true;
		}


		/// <summary>
		/// Cycles Details, List, Large Icons, Small Icons and back to Details; for example, Details
		/// switches to List.
		/// </summary>
		private void toolStripSplitChangeView_ButtonClick(object sender, EventArgs e)
		{
			var currView=listViewMain.View;
			switch (currView)
			{
				case View.SmallIcon:
					this.detailsToolStripMenuItem_Click(sender,e);
					break;
				case View.LargeIcon:
					this.smallToolStripMenuItem_Click(sender,e);
					break;
				case View.List:
					this.largeToolStripMenuItem_Click(sender,e);
					break;
				case View.Details:
					this.listToolStripMenuItem_Click(sender,e);
					break;
			}
		}

		private void toolStripButtonTestAll_Click(object sender, EventArgs e)
		{
			menuActionTestAll_Click(sender,e);
		}

		private void importFromTextFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void toolStripTextImport_Click(object sender, EventArgs e)
		{
			importFromTextFileToolStripMenuItem_Click(sender,e);
		}

		/// <summary>
		/// Demo installs get an error dialog. Otherwise the import dialog runs modally, and
		/// whatever it left in serviceMonitorHosts is then written to the file and displayed.
		/// </summary>
		private void importFromActiveDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (demo)
			{
				ErrorDialog errDialog=new ErrorDialog(ApplicationStrings.AppName,ApplicationStrings.ErrImportNotAvailable,
					ApplicationStrings.AppHomePage,ErrorDialog.errorDialogIcon.Warn);
				errDialog.ShowDialog();
			}
			else
			{
				var adImport=new ADImport();
				adImport.ShowDialog();
				WriteDataFile();
				RefreshDisplay();
			}
		}

		private void toolStripADImport_Click(object sender, EventArgs e)
		{
			importFromActiveDirectoryToolStripMenuItem_Click(sender,e);
		}

		/// <summary>
		/// Toggles each selected host on its own instead of setting them all to one state, then
		/// saves and redraws; RefreshMenus updates the suspend check marks.
		/// </summary>
		private void contextMenuSuspend_Click(object sender, EventArgs e)
		{
			// Cycle through all selected hosts
			foreach (ListViewItem item in listViewMain.SelectedItems)
			{
				foreach (Host host  in serviceMonitorHosts)
				{
					if (host.HostName==item.Text)
					{
						host.Suspended=!host.Suspended;
					}
				}
			}
			WriteDataFile();
			RefreshDisplay();
			RefreshMenus();
		}

		private void toolStripSuspendHost_Click(object sender, EventArgs e)
		{
			contextMenuSuspend_Click(sender,e);
		}

		private void suspendToolStripMenuItem_Click(object sender, EventArgs e)
		{
			contextMenuSuspend_Click(sender,e);
		}

	}
}
