/*
 * Lets the user view and edit the program-wide settings held in static fields of ServiceMonitor,
 * then saves them to the current user's registry. The constructor copies each field into a control
 * on five tabs. Pressing OK copies the controls back into the same fields, then writes every field
 * under ServiceMonitor.regPath. Cancel closes the dialog through its DialogResult and writes
 * nothing, so the fields keep their old values. The exclusion list is edited only in the list box,
 * through the Add and Remove handlers, until OK replaces the shared list.
 */
namespace DALNERIO
{
	using System;
	using System.Windows.Forms;
	using Microsoft.Win32;

	/// <summary>
	/// Options - shows and changes the settings that ServiceMonitor reads from the registry
	/// </summary>
	public class Options : System.Windows.Forms.Form
	{
		public Options()
		{
			// This must run before the assignments below, because the controls are created here.
			// It also sets each NumericUpDown's Minimum and Maximum, so a stored value outside
			// those ranges makes the Value assignment throw. For example, a maxEventsPerHost of 0
			// falls below the minimum of 1.
			InitializeComponent();

			// show the current settings
			checkBoxMinimizeOnClose.Checked = ServiceMonitor.minimizeOnClose;
			checkBoxMinimizeOnStart.Checked = ServiceMonitor.minimizeOnStart;
			checkBoxUseApplicationLog.Checked = ServiceMonitor.useApplicationLog;
			numericUpDownMaxEvents.Value = ServiceMonitor.maxEventsPerHost;
			checkBoxEnableScheduledTests.Checked = ServiceMonitor.enableScheduledTests;
			numericUpDownPollInterval.Value = ServiceMonitor.pollInterval;
			checkBoxAlertUseBalloon.Checked = ServiceMonitor.alertUseBalloon;
			numericUpDownBalloonTimeOut.Value = ServiceMonitor.defaultAlertBalloonTimeOut;
			checkBoxDefaultAlertUseCommand.Checked = ServiceMonitor.defaultAlertUseCommand;
			textBoxDefaultAlertCommand.Text = ServiceMonitor.defaultAlertCommand;
			textBoxDefaultAlertCommandParameters.Text = ServiceMonitor.defaultAlertCommandParameters;
			checkBoxAlertOnICMPResume.Checked = ServiceMonitor.alertOnICMPResume;
			checkBoxDefaultAlertUseEmail.Checked = ServiceMonitor.defaultAlertUseEmail;
			textBoxDefaultAlertEmailTo.Text = ServiceMonitor.defaultAlertEmailTo;
			textBoxDefaultAlertEmailFrom.Text = ServiceMonitor.defaultAlertEmailFrom;
			textBoxDefaultAlertEmailSubject.Text = ServiceMonitor.defaultAlertEmailSubject;
			checkBoxEmailMerge.Checked = ServiceMonitor.emailMerge;
			textBoxSMTPServer.Text = ServiceMonitor.SMTPServer;
			numericUpDownSMTPPort.Value = ServiceMonitor.SMTPPort;
			checkBoxSMTPAuth.Checked = ServiceMonitor.SMTPAuth;
			textBoxSMTPUsername.Text = ServiceMonitor.SMTPUsername;
			textBoxSMTPPassword.Text = ServiceMonitor.SMTPPassword;
			// The list box gets its own copy of the strings, so adding or removing entries leaves
			// the shared list unchanged until OK.
			foreach (string exclusion in ServiceMonitor.globalExclusions)
			{
				listBoxExclusions.Items.Add(exclusion);
			}
			// The label is not given text in InitializeComponent, so it is filled here from the
			// shared property.
			labelVariables.Text = CommandVariables;
		}

		/// <summary>
		/// Explains the variables that an alert command's parameters may hold
		/// </summary>
		public static string CommandVariables
		{
			// The six resource strings are joined with Environment.NewLine, one per line, with no
			// newline after the last. The property is static, so it can be read without opening
			// the dialog.
			get
			{
				return DALNERIO.Resources.ApplicationStrings.TxtVariablesForThe + Environment.NewLine +
					DALNERIO.Resources.ApplicationStrings.TxtVarH + Environment.NewLine +
					DALNERIO.Resources.ApplicationStrings.TxtVarS + Environment.NewLine +
					DALNERIO.Resources.ApplicationStrings.TxtVarT + Environment.NewLine +
					DALNERIO.Resources.ApplicationStrings.TxtVarD + Environment.NewLine +
					DALNERIO.Resources.ApplicationStrings.TxtVarA;
			}
		}

		/// <summary>
		/// Keeps the new settings and writes them under the names that the ServiceMonitor
		/// constructor reads
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The shared fields are updated first, and the registry writes below read from those
			// fields, so memory and registry end up with the same values. NumericUpDown.Value is a
			// decimal, and the cast to int is exact because the ranges set in InitializeComponent
			// hold only whole numbers that fit in an int.
			ServiceMonitor.minimizeOnClose = checkBoxMinimizeOnClose.Checked;
			ServiceMonitor.minimizeOnStart = checkBoxMinimizeOnStart.Checked;
			ServiceMonitor.useApplicationLog = checkBoxUseApplicationLog.Checked;
			ServiceMonitor.maxEventsPerHost = (int)numericUpDownMaxEvents.Value;
			ServiceMonitor.enableScheduledTests = checkBoxEnableScheduledTests.Checked;
			ServiceMonitor.pollInterval = (int)numericUpDownPollInterval.Value;
			ServiceMonitor.alertUseBalloon = checkBoxAlertUseBalloon.Checked;
			ServiceMonitor.defaultAlertBalloonTimeOut = (int)numericUpDownBalloonTimeOut.Value;
			ServiceMonitor.defaultAlertUseCommand = checkBoxDefaultAlertUseCommand.Checked;
			ServiceMonitor.defaultAlertCommand = textBoxDefaultAlertCommand.Text;
			ServiceMonitor.defaultAlertCommandParameters = textBoxDefaultAlertCommandParameters.Text;
			ServiceMonitor.alertOnICMPResume = checkBoxAlertOnICMPResume.Checked;
			ServiceMonitor.defaultAlertUseEmail = checkBoxDefaultAlertUseEmail.Checked;
			ServiceMonitor.defaultAlertEmailTo = textBoxDefaultAlertEmailTo.Text;
			ServiceMonitor.defaultAlertEmailFrom = textBoxDefaultAlertEmailFrom.Text;
			ServiceMonitor.defaultAlertEmailSubject = textBoxDefaultAlertEmailSubject.Text;
			ServiceMonitor.emailMerge = checkBoxEmailMerge.Checked;
			ServiceMonitor.SMTPServer = textBoxSMTPServer.Text;
			ServiceMonitor.SMTPPort = (int)numericUpDownSMTPPort.Value;
			ServiceMonitor.SMTPAuth = checkBoxSMTPAuth.Checked;
			ServiceMonitor.SMTPUsername = textBoxSMTPUsername.Text;
			ServiceMonitor.SMTPPassword = textBoxSMTPPassword.Text;
			// The shared list is cleared and refilled in list-box order, so an entry removed in
			// the dialog is gone from the program too.
			ServiceMonitor.globalExclusions.Clear();
			foreach (string exclusion in listBoxExclusions.Items)
			{
				ServiceMonitor.globalExclusions.Add(exclusion);
			}

			// CreateSubKey opens the key if it exists and creates it otherwise. SetValue stores an
			// int as a DWORD, a string as a string, and a bool as its text "True" or "False".
			// Whatever reads these values back has to parse that text.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(ServiceMonitor.regPath);
			key.SetValue("MinimizeOnClose", ServiceMonitor.minimizeOnClose);
			key.SetValue("MinimizeOnStart", ServiceMonitor.minimizeOnStart);
			key.SetValue("UseApplicationLog", ServiceMonitor.useApplicationLog);
			key.SetValue("MaxEventsPerHost", ServiceMonitor.maxEventsPerHost);
			key.SetValue("EnableScheduledTests", ServiceMonitor.enableScheduledTests);
			key.SetValue("PollInterval", ServiceMonitor.pollInterval);
			key.SetValue("AlertUseBalloon", ServiceMonitor.alertUseBalloon);
			// The value name here is AlertBalloonTimeOut, which differs from the field name
			// defaultAlertBalloonTimeOut, so code reading the setting must use this name.
			key.SetValue("AlertBalloonTimeOut", ServiceMonitor.defaultAlertBalloonTimeOut);
			key.SetValue("DefaultAlertUseCommand", ServiceMonitor.defaultAlertUseCommand);
			key.SetValue("DefaultAlertCommand", ServiceMonitor.defaultAlertCommand);
			key.SetValue("DefaultAlertCommandParameters", ServiceMonitor.defaultAlertCommandParameters);
			key.SetValue("AlertOnICMPResume", ServiceMonitor.alertOnICMPResume);
			key.SetValue("DefaultAlertUseEmail", ServiceMonitor.defaultAlertUseEmail);
			key.SetValue("DefaultAlertEmailTo", ServiceMonitor.defaultAlertEmailTo);
			key.SetValue("DefaultAlertEmailFrom", ServiceMonitor.defaultAlertEmailFrom);
			key.SetValue("DefaultAlertEmailSubject", ServiceMonitor.defaultAlertEmailSubject);
			key.SetValue("EmailMerge", ServiceMonitor.emailMerge);
			key.SetValue("SMTPServer", ServiceMonitor.SMTPServer);
			key.SetValue("SMTPPort", ServiceMonitor.SMTPPort);
			key.SetValue("SMTPAuth", ServiceMonitor.SMTPAuth);
			key.SetValue("SMTPUsername", ServiceMonitor.SMTPUsername);
			// Only the stored copy is passed through StringCrypt.Encrypt with
			// ServiceMonitor.cryptKey. The in-memory field keeps the text as typed.
			key.SetValue("SMTPPassword", StringCrypt.Encrypt(ServiceMonitor.SMTPPassword, ServiceMonitor.cryptKey));
			// ToArray(typeof(string)) turns the list into a string[], which SetValue stores as a
			// multi-string value. An empty list stores an empty array.
			key.SetValue("globalExclusions", (string[])ServiceMonitor.globalExclusions.ToArray(typeof(string)));
			key.Close();

			// This makes the caller's ShowDialog return OK. Because buttonOK is the form's
			// AcceptButton, pressing Enter runs this same save.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Trims the text before adding it. For example, "  host1 " is added as "host1". Text that
		/// is empty after trimming is ignored, and the box is cleared only after a successful add.
		/// Duplicates are not checked, so the same entry can appear twice.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			if (textBoxExclusion.Text.Trim() != "")
			{
				listBoxExclusions.Items.Add(textBoxExclusion.Text.Trim());
				textBoxExclusion.Text = "";
			}
		}

		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, so the guard makes Remove do nothing
			// in that case.
			if (listBoxExclusions.SelectedIndex >= 0)
			{
				listBoxExclusions.Items.RemoveAt(listBoxExclusions.SelectedIndex);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// These are the controls built in InitializeComponent. Each setting has one control, named
		/// after the ServiceMonitor field it shows.
		/// </summary>
		private System.Windows.Forms.TabControl tabControlOptions;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.GroupBox groupBoxGeneral;
		private System.Windows.Forms.CheckBox checkBoxMinimizeOnClose;
		private System.Windows.Forms.CheckBox checkBoxMinimizeOnStart;
		private System.Windows.Forms.CheckBox checkBoxUseApplicationLog;
		private System.Windows.Forms.Label labelMaxEvents;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxEvents;
		private System.Windows.Forms.GroupBox groupBoxScheduledTests;
		private System.Windows.Forms.CheckBox checkBoxEnableScheduledTests;
		private System.Windows.Forms.Label labelEvery;
		private System.Windows.Forms.NumericUpDown numericUpDownPollInterval;
		private System.Windows.Forms.Label labelSeconds;
		private System.Windows.Forms.TabPage tabPageAlerts;
		private System.Windows.Forms.GroupBox groupBoxDefaultAlerts;
		private System.Windows.Forms.CheckBox checkBoxAlertUseBalloon;
		private System.Windows.Forms.NumericUpDown numericUpDownBalloonTimeOut;
		private System.Windows.Forms.Label labelBalloonSeconds;
		private System.Windows.Forms.CheckBox checkBoxDefaultAlertUseCommand;
		private System.Windows.Forms.Label labelCommand;
		private System.Windows.Forms.TextBox textBoxDefaultAlertCommand;
		private System.Windows.Forms.Label labelParameters;
		private System.Windows.Forms.TextBox textBoxDefaultAlertCommandParameters;
		private System.Windows.Forms.Label labelVariables;
		private System.Windows.Forms.CheckBox checkBoxAlertOnICMPResume;
		private System.Windows.Forms.TabPage tabPageEmail;
		private System.Windows.Forms.GroupBox groupBoxEmail;
		private System.Windows.Forms.CheckBox checkBoxDefaultAlertUseEmail;
		private System.Windows.Forms.Label labelEmailTo;
		private System.Windows.Forms.TextBox textBoxDefaultAlertEmailTo;
		private System.Windows.Forms.Label labelEmailFrom;
		private System.Windows.Forms.TextBox textBoxDefaultAlertEmailFrom;
		private System.Windows.Forms.Label labelEmailSubject;
		private System.Windows.Forms.TextBox textBoxDefaultAlertEmailSubject;
		private System.Windows.Forms.CheckBox checkBoxEmailMerge;
		private System.Windows.Forms.TabPage tabPageEmailServer;
		private System.Windows.Forms.GroupBox groupBoxEmailServer;
		private System.Windows.Forms.Label labelSMTPServer;
		private System.Windows.Forms.TextBox textBoxSMTPServer;
		private System.Windows.Forms.Label labelSMTPPort;
		private System.Windows.Forms.NumericUpDown numericUpDownSMTPPort;
		private System.Windows.Forms.CheckBox checkBoxSMTPAuth;
		private System.Windows.Forms.Label labelUsername;
		private System.Windows.Forms.TextBox textBoxSMTPUsername;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textBoxSMTPPassword;
		private System.Windows.Forms.TabPage tabPageExclusions;
		private System.Windows.Forms.Label labelExclusions;
		private System.Windows.Forms.ListBox listBoxExclusions;
		private System.Windows.Forms.TextBox textBoxExclusion;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// Builds the five tabs and their controls with layout suspended, then resumes it once. It
		/// sets these ranges: events per host 1 to 10000, poll interval 1 to 86400, balloon
		/// time-out 0 to 600, and SMTP port 1 to 65535. Only Add, Remove and OK get Click handlers.
		/// Cancel closes the dialog through its DialogResult and the form's CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlOptions = new System.Windows.Forms.TabControl();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
			this.checkBoxMinimizeOnClose = new System.Windows.Forms.CheckBox();
			this.checkBoxMinimizeOnStart = new System.Windows.Forms.CheckBox();
			this.checkBoxUseApplicationLog = new System.Windows.Forms.CheckBox();
			this.labelMaxEvents = new System.Windows.Forms.Label();
			this.numericUpDownMaxEvents = new System.Windows.Forms.NumericUpDown();
			this.groupBoxScheduledTests = new System.Windows.Forms.GroupBox();
			this.checkBoxEnableScheduledTests = new System.Windows.Forms.CheckBox();
			this.labelEvery = new System.Windows.Forms.Label();
			this.numericUpDownPollInterval = new System.Windows.Forms.NumericUpDown();
			this.labelSeconds = new System.Windows.Forms.Label();
			this.tabPageAlerts = new System.Windows.Forms.TabPage();
			this.groupBoxDefaultAlerts = new System.Windows.Forms.GroupBox();
			this.checkBoxAlertUseBalloon = new System.Windows.Forms.CheckBox();
			this.numericUpDownBalloonTimeOut = new System.Windows.Forms.NumericUpDown();
			this.labelBalloonSeconds = new System.Windows.Forms.Label();
			this.checkBoxDefaultAlertUseCommand = new System.Windows.Forms.CheckBox();
			this.labelCommand = new System.Windows.Forms.Label();
			this.textBoxDefaultAlertCommand = new System.Windows.Forms.TextBox();
			this.labelParameters = new System.Windows.Forms.Label();
			this.textBoxDefaultAlertCommandParameters = new System.Windows.Forms.TextBox();
			this.labelVariables = new System.Windows.Forms.Label();
			this.checkBoxAlertOnICMPResume = new System.Windows.Forms.CheckBox();
			this.tabPageEmail = new System.Windows.Forms.TabPage();
			this.groupBoxEmail = new System.Windows.Forms.GroupBox();
			this.checkBoxDefaultAlertUseEmail = new System.Windows.Forms.CheckBox();
			this.labelEmailTo = new System.Windows.Forms.Label();
			this.textBoxDefaultAlertEmailTo = new System.Windows.Forms.TextBox();
			this.labelEmailFrom = new System.Windows.Forms.Label();
			this.textBoxDefaultAlertEmailFrom = new System.Windows.Forms.TextBox();
			this.labelEmailSubject = new System.Windows.Forms.Label();
			this.textBoxDefaultAlertEmailSubject = new System.Windows.Forms.TextBox();
			this.checkBoxEmailMerge = new System.Windows.Forms.CheckBox();
			this.tabPageEmailServer = new System.Windows.Forms.TabPage();
			this.groupBoxEmailServer = new System.Windows.Forms.GroupBox();
			this.labelSMTPServer = new System.Windows.Forms.Label();
			this.textBoxSMTPServer = new System.Windows.Forms.TextBox();
			this.labelSMTPPort = new System.Windows.Forms.Label();
			this.numericUpDownSMTPPort = new System.Windows.Forms.NumericUpDown();
			this.checkBoxSMTPAuth = new System.Windows.Forms.CheckBox();
			this.labelUsername = new System.Windows.Forms.Label();
			this.textBoxSMTPUsername = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxSMTPPassword = new System.Windows.Forms.TextBox();
			this.tabPageExclusions = new System.Windows.Forms.TabPage();
			this.labelExclusions = new System.Windows.Forms.Label();
			this.listBoxExclusions = new System.Windows.Forms.ListBox();
			this.textBoxExclusion = new System.Windows.Forms.TextBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.tabControlOptions.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.groupBoxGeneral.SuspendLayout();
			this.groupBoxScheduledTests.SuspendLayout();
			this.tabPageAlerts.SuspendLayout();
			this.groupBoxDefaultAlerts.SuspendLayout();
			this.tabPageEmail.SuspendLayout();
			this.groupBoxEmail.SuspendLayout();
			this.tabPageEmailServer.SuspendLayout();
			this.groupBoxEmailServer.SuspendLayout();
			this.tabPageExclusions.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlOptions
			// 
			this.tabControlOptions.Location = new System.Drawing.Point(8, 8);
			this.tabControlOptions.Name = "tabControlOptions";
			this.tabControlOptions.Size = new System.Drawing.Size(384, 260);
			this.tabControlOptions.TabIndex = 0;
			this.tabControlOptions.Controls.Add(this.tabPageGeneral);
			this.tabControlOptions.Controls.Add(this.tabPageAlerts);
			this.tabControlOptions.Controls.Add(this.tabPageEmail);
			this.tabControlOptions.Controls.Add(this.tabPageEmailServer);
			this.tabControlOptions.Controls.Add(this.tabPageExclusions);
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.groupBoxGeneral);
			this.tabPageGeneral.Controls.Add(this.groupBoxScheduledTests);
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.Text = DALNERIO.Resources.ApplicationStrings.TxtGeneral;
			// 
			// groupBoxGeneral
			// 
			this.groupBoxGeneral.Controls.Add(this.checkBoxMinimizeOnClose);
			this.groupBoxGeneral.Controls.Add(this.checkBoxMinimizeOnStart);
			this.groupBoxGeneral.Controls.Add(this.checkBoxUseApplicationLog);
			this.groupBoxGeneral.Controls.Add(this.labelMaxEvents);
			this.groupBoxGeneral.Controls.Add(this.numericUpDownMaxEvents);
			this.groupBoxGeneral.Controls.Add(this.checkBoxAlertOnICMPResume);
			this.groupBoxGeneral.Location = new System.Drawing.Point(6, 6);
			this.groupBoxGeneral.Name = "groupBoxGeneral";
			this.groupBoxGeneral.Size = new System.Drawing.Size(364, 144);
			this.groupBoxGeneral.Text = DALNERIO.Resources.ApplicationStrings.TxtGeneral;
			// 
			// checkBoxMinimizeOnClose
			// 
			this.checkBoxMinimizeOnClose.AutoSize = true;
			this.checkBoxMinimizeOnClose.Location = new System.Drawing.Point(10, 20);
			this.checkBoxMinimizeOnClose.Name = "checkBoxMinimizeOnClose";
			this.checkBoxMinimizeOnClose.TabIndex = 0;
			this.checkBoxMinimizeOnClose.Text = DALNERIO.Resources.ApplicationStrings.TxtCloseToSystemTray;
			// 
			// checkBoxMinimizeOnStart
			// 
			this.checkBoxMinimizeOnStart.AutoSize = true;
			this.checkBoxMinimizeOnStart.Location = new System.Drawing.Point(10, 44);
			this.checkBoxMinimizeOnStart.Name = "checkBoxMinimizeOnStart";
			this.checkBoxMinimizeOnStart.TabIndex = 1;
			this.checkBoxMinimizeOnStart.Text = DALNERIO.Resources.ApplicationStrings.TxtDoNotOpen;
			// 
			// checkBoxUseApplicationLog
			// 
			this.checkBoxUseApplicationLog.AutoSize = true;
			this.checkBoxUseApplicationLog.Location = new System.Drawing.Point(10, 68);
			this.checkBoxUseApplicationLog.Name = "checkBoxUseApplicationLog";
			this.checkBoxUseApplicationLog.TabIndex = 2;
			this.checkBoxUseApplicationLog.Text = DALNERIO.Resources.ApplicationStrings.TxtLogAlertsToThe;
			// 
			// labelMaxEvents
			// 
			this.labelMaxEvents.AutoSize = true;
			this.labelMaxEvents.Location = new System.Drawing.Point(10, 118);
			this.labelMaxEvents.Name = "labelMaxEvents";
			this.labelMaxEvents.Text = "Events kept for each host";
			// 
			// numericUpDownMaxEvents
			// 
			this.numericUpDownMaxEvents.Location = new System.Drawing.Point(200, 116);
			this.numericUpDownMaxEvents.Name = "numericUpDownMaxEvents";
			this.numericUpDownMaxEvents.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownMaxEvents.TabIndex = 3;
			this.numericUpDownMaxEvents.Minimum = 1;
			this.numericUpDownMaxEvents.Maximum = 10000;
			// 
			// groupBoxScheduledTests
			// 
			this.groupBoxScheduledTests.Controls.Add(this.checkBoxEnableScheduledTests);
			this.groupBoxScheduledTests.Controls.Add(this.labelEvery);
			this.groupBoxScheduledTests.Controls.Add(this.numericUpDownPollInterval);
			this.groupBoxScheduledTests.Controls.Add(this.labelSeconds);
			this.groupBoxScheduledTests.Location = new System.Drawing.Point(6, 156);
			this.groupBoxScheduledTests.Name = "groupBoxScheduledTests";
			this.groupBoxScheduledTests.Size = new System.Drawing.Size(364, 76);
			this.groupBoxScheduledTests.Text = DALNERIO.Resources.ApplicationStrings.TxtScheduledTests;
			// 
			// checkBoxEnableScheduledTests
			// 
			this.checkBoxEnableScheduledTests.AutoSize = true;
			this.checkBoxEnableScheduledTests.Location = new System.Drawing.Point(10, 20);
			this.checkBoxEnableScheduledTests.Name = "checkBoxEnableScheduledTests";
			this.checkBoxEnableScheduledTests.TabIndex = 0;
			this.checkBoxEnableScheduledTests.Text = DALNERIO.Resources.ApplicationStrings.TxtEnableScheduledTests;
			// 
			// labelEvery
			// 
			this.labelEvery.AutoSize = true;
			this.labelEvery.Location = new System.Drawing.Point(10, 48);
			this.labelEvery.Name = "labelEvery";
			this.labelEvery.Text = DALNERIO.Resources.ApplicationStrings.TxtEvery;
			// 
			// numericUpDownPollInterval
			// 
			this.numericUpDownPollInterval.Location = new System.Drawing.Point(60, 46);
			this.numericUpDownPollInterval.Name = "numericUpDownPollInterval";
			this.numericUpDownPollInterval.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownPollInterval.TabIndex = 1;
			this.numericUpDownPollInterval.Minimum = 1;
			this.numericUpDownPollInterval.Maximum = 86400;
			// 
			// labelSeconds
			// 
			this.labelSeconds.AutoSize = true;
			this.labelSeconds.Location = new System.Drawing.Point(136, 48);
			this.labelSeconds.Name = "labelSeconds";
			this.labelSeconds.Text = DALNERIO.Resources.ApplicationStrings.TxtSeconds;
			// 
			// tabPageAlerts
			// 
			this.tabPageAlerts.Controls.Add(this.groupBoxDefaultAlerts);
			this.tabPageAlerts.Name = "tabPageAlerts";
			this.tabPageAlerts.Text = "Alerts";
			// 
			// groupBoxDefaultAlerts
			// 
			this.groupBoxDefaultAlerts.Controls.Add(this.checkBoxAlertUseBalloon);
			this.groupBoxDefaultAlerts.Controls.Add(this.numericUpDownBalloonTimeOut);
			this.groupBoxDefaultAlerts.Controls.Add(this.labelBalloonSeconds);
			this.groupBoxDefaultAlerts.Controls.Add(this.checkBoxDefaultAlertUseCommand);
			this.groupBoxDefaultAlerts.Controls.Add(this.labelCommand);
			this.groupBoxDefaultAlerts.Controls.Add(this.textBoxDefaultAlertCommand);
			this.groupBoxDefaultAlerts.Controls.Add(this.labelParameters);
			this.groupBoxDefaultAlerts.Controls.Add(this.textBoxDefaultAlertCommandParameters);
			this.groupBoxDefaultAlerts.Controls.Add(this.labelVariables);
			this.groupBoxDefaultAlerts.Location = new System.Drawing.Point(6, 6);
			this.groupBoxDefaultAlerts.Name = "groupBoxDefaultAlerts";
			this.groupBoxDefaultAlerts.Size = new System.Drawing.Size(364, 212);
			this.groupBoxDefaultAlerts.Text = DALNERIO.Resources.ApplicationStrings.TxtDefaultAlertSettings;
			// 
			// checkBoxAlertUseBalloon
			// 
			this.checkBoxAlertUseBalloon.AutoSize = true;
			this.checkBoxAlertUseBalloon.Location = new System.Drawing.Point(10, 20);
			this.checkBoxAlertUseBalloon.Name = "checkBoxAlertUseBalloon";
			this.checkBoxAlertUseBalloon.TabIndex = 0;
			this.checkBoxAlertUseBalloon.Text = DALNERIO.Resources.ApplicationStrings.TxtUsePopUp;
			// 
			// numericUpDownBalloonTimeOut
			// 
			this.numericUpDownBalloonTimeOut.Location = new System.Drawing.Point(200, 18);
			this.numericUpDownBalloonTimeOut.Name = "numericUpDownBalloonTimeOut";
			this.numericUpDownBalloonTimeOut.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownBalloonTimeOut.TabIndex = 1;
			this.numericUpDownBalloonTimeOut.Minimum = 0;
			this.numericUpDownBalloonTimeOut.Maximum = 600;
			// 
			// labelBalloonSeconds
			// 
			this.labelBalloonSeconds.AutoSize = true;
			this.labelBalloonSeconds.Location = new System.Drawing.Point(266, 20);
			this.labelBalloonSeconds.Name = "labelBalloonSeconds";
			this.labelBalloonSeconds.Text = DALNERIO.Resources.ApplicationStrings.TxtSeconds;
			// 
			// checkBoxDefaultAlertUseCommand
			// 
			this.checkBoxDefaultAlertUseCommand.AutoSize = true;
			this.checkBoxDefaultAlertUseCommand.Location = new System.Drawing.Point(10, 46);
			this.checkBoxDefaultAlertUseCommand.Name = "checkBoxDefaultAlertUseCommand";
			this.checkBoxDefaultAlertUseCommand.TabIndex = 2;
			this.checkBoxDefaultAlertUseCommand.Text = DALNERIO.Resources.ApplicationStrings.TxtExecuteCommand;
			// 
			// labelCommand
			// 
			this.labelCommand.AutoSize = true;
			this.labelCommand.Location = new System.Drawing.Point(10, 74);
			this.labelCommand.Name = "labelCommand";
			this.labelCommand.Text = DALNERIO.Resources.ApplicationStrings.TxtCommand;
			// 
			// textBoxDefaultAlertCommand
			// 
			this.textBoxDefaultAlertCommand.Location = new System.Drawing.Point(100, 72);
			this.textBoxDefaultAlertCommand.Name = "textBoxDefaultAlertCommand";
			this.textBoxDefaultAlertCommand.Size = new System.Drawing.Size(254, 20);
			this.textBoxDefaultAlertCommand.TabIndex = 3;
			// 
			// labelParameters
			// 
			this.labelParameters.AutoSize = true;
			this.labelParameters.Location = new System.Drawing.Point(10, 100);
			this.labelParameters.Name = "labelParameters";
			this.labelParameters.Text = DALNERIO.Resources.ApplicationStrings.TxtParameters;
			// 
			// textBoxDefaultAlertCommandParameters
			// 
			this.textBoxDefaultAlertCommandParameters.Location = new System.Drawing.Point(100, 98);
			this.textBoxDefaultAlertCommandParameters.Name = "textBoxDefaultAlertCommandParameters";
			this.textBoxDefaultAlertCommandParameters.Size = new System.Drawing.Size(254, 20);
			this.textBoxDefaultAlertCommandParameters.TabIndex = 4;
			// 
			// labelVariables
			// 
			this.labelVariables.Location = new System.Drawing.Point(10, 126);
			this.labelVariables.Name = "labelVariables";
			this.labelVariables.Size = new System.Drawing.Size(344, 80);
			// 
			// checkBoxAlertOnICMPResume
			// 
			this.checkBoxAlertOnICMPResume.AutoSize = true;
			this.checkBoxAlertOnICMPResume.Location = new System.Drawing.Point(10, 92);
			this.checkBoxAlertOnICMPResume.Name = "checkBoxAlertOnICMPResume";
			this.checkBoxAlertOnICMPResume.TabIndex = 4;
			this.checkBoxAlertOnICMPResume.Text = "Alert when a host answers again";
			// 
			// tabPageEmail
			// 
			this.tabPageEmail.Controls.Add(this.groupBoxEmail);
			this.tabPageEmail.Name = "tabPageEmail";
			this.tabPageEmail.Text = DALNERIO.Resources.ApplicationStrings.TxtEmail;
			// 
			// groupBoxEmail
			// 
			this.groupBoxEmail.Controls.Add(this.checkBoxDefaultAlertUseEmail);
			this.groupBoxEmail.Controls.Add(this.labelEmailTo);
			this.groupBoxEmail.Controls.Add(this.textBoxDefaultAlertEmailTo);
			this.groupBoxEmail.Controls.Add(this.labelEmailFrom);
			this.groupBoxEmail.Controls.Add(this.textBoxDefaultAlertEmailFrom);
			this.groupBoxEmail.Controls.Add(this.labelEmailSubject);
			this.groupBoxEmail.Controls.Add(this.textBoxDefaultAlertEmailSubject);
			this.groupBoxEmail.Controls.Add(this.checkBoxEmailMerge);
			this.groupBoxEmail.Location = new System.Drawing.Point(6, 6);
			this.groupBoxEmail.Name = "groupBoxEmail";
			this.groupBoxEmail.Size = new System.Drawing.Size(364, 148);
			this.groupBoxEmail.Text = DALNERIO.Resources.ApplicationStrings.TxtEmailSettings;
			// 
			// checkBoxDefaultAlertUseEmail
			// 
			this.checkBoxDefaultAlertUseEmail.AutoSize = true;
			this.checkBoxDefaultAlertUseEmail.Location = new System.Drawing.Point(10, 20);
			this.checkBoxDefaultAlertUseEmail.Name = "checkBoxDefaultAlertUseEmail";
			this.checkBoxDefaultAlertUseEmail.TabIndex = 0;
			this.checkBoxDefaultAlertUseEmail.Text = "Send alerts by e-mail";
			// 
			// labelEmailTo
			// 
			this.labelEmailTo.AutoSize = true;
			this.labelEmailTo.Location = new System.Drawing.Point(10, 48);
			this.labelEmailTo.Name = "labelEmailTo";
			this.labelEmailTo.Text = "To";
			// 
			// textBoxDefaultAlertEmailTo
			// 
			this.textBoxDefaultAlertEmailTo.Location = new System.Drawing.Point(100, 46);
			this.textBoxDefaultAlertEmailTo.Name = "textBoxDefaultAlertEmailTo";
			this.textBoxDefaultAlertEmailTo.Size = new System.Drawing.Size(254, 20);
			this.textBoxDefaultAlertEmailTo.TabIndex = 1;
			// 
			// labelEmailFrom
			// 
			this.labelEmailFrom.AutoSize = true;
			this.labelEmailFrom.Location = new System.Drawing.Point(10, 74);
			this.labelEmailFrom.Name = "labelEmailFrom";
			this.labelEmailFrom.Text = "From";
			// 
			// textBoxDefaultAlertEmailFrom
			// 
			this.textBoxDefaultAlertEmailFrom.Location = new System.Drawing.Point(100, 72);
			this.textBoxDefaultAlertEmailFrom.Name = "textBoxDefaultAlertEmailFrom";
			this.textBoxDefaultAlertEmailFrom.Size = new System.Drawing.Size(254, 20);
			this.textBoxDefaultAlertEmailFrom.TabIndex = 2;
			// 
			// labelEmailSubject
			// 
			this.labelEmailSubject.AutoSize = true;
			this.labelEmailSubject.Location = new System.Drawing.Point(10, 100);
			this.labelEmailSubject.Name = "labelEmailSubject";
			this.labelEmailSubject.Text = "Subject";
			// 
			// textBoxDefaultAlertEmailSubject
			// 
			this.textBoxDefaultAlertEmailSubject.Location = new System.Drawing.Point(100, 98);
			this.textBoxDefaultAlertEmailSubject.Name = "textBoxDefaultAlertEmailSubject";
			this.textBoxDefaultAlertEmailSubject.Size = new System.Drawing.Size(254, 20);
			this.textBoxDefaultAlertEmailSubject.TabIndex = 3;
			// 
			// checkBoxEmailMerge
			// 
			this.checkBoxEmailMerge.AutoSize = true;
			this.checkBoxEmailMerge.Location = new System.Drawing.Point(10, 124);
			this.checkBoxEmailMerge.Name = "checkBoxEmailMerge";
			this.checkBoxEmailMerge.TabIndex = 4;
			this.checkBoxEmailMerge.Text = DALNERIO.Resources.ApplicationStrings.TxtMergeAllAlerts;
			// 
			// tabPageEmailServer
			// 
			this.tabPageEmailServer.Controls.Add(this.groupBoxEmailServer);
			this.tabPageEmailServer.Name = "tabPageEmailServer";
			this.tabPageEmailServer.Text = "Server";
			// 
			// groupBoxEmailServer
			// 
			this.groupBoxEmailServer.Controls.Add(this.labelSMTPServer);
			this.groupBoxEmailServer.Controls.Add(this.textBoxSMTPServer);
			this.groupBoxEmailServer.Controls.Add(this.labelSMTPPort);
			this.groupBoxEmailServer.Controls.Add(this.numericUpDownSMTPPort);
			this.groupBoxEmailServer.Controls.Add(this.checkBoxSMTPAuth);
			this.groupBoxEmailServer.Controls.Add(this.labelUsername);
			this.groupBoxEmailServer.Controls.Add(this.textBoxSMTPUsername);
			this.groupBoxEmailServer.Controls.Add(this.labelPassword);
			this.groupBoxEmailServer.Controls.Add(this.textBoxSMTPPassword);
			this.groupBoxEmailServer.Location = new System.Drawing.Point(6, 6);
			this.groupBoxEmailServer.Name = "groupBoxEmailServer";
			this.groupBoxEmailServer.Size = new System.Drawing.Size(364, 158);
			this.groupBoxEmailServer.Text = DALNERIO.Resources.ApplicationStrings.TxtEmailServerSettings;
			// 
			// labelSMTPServer
			// 
			this.labelSMTPServer.AutoSize = true;
			this.labelSMTPServer.Location = new System.Drawing.Point(10, 22);
			this.labelSMTPServer.Name = "labelSMTPServer";
			this.labelSMTPServer.Text = DALNERIO.Resources.ApplicationStrings.TxtSMTPServer;
			// 
			// textBoxSMTPServer
			// 
			this.textBoxSMTPServer.Location = new System.Drawing.Point(100, 20);
			this.textBoxSMTPServer.Name = "textBoxSMTPServer";
			this.textBoxSMTPServer.Size = new System.Drawing.Size(254, 20);
			this.textBoxSMTPServer.TabIndex = 0;
			// 
			// labelSMTPPort
			// 
			this.labelSMTPPort.AutoSize = true;
			this.labelSMTPPort.Location = new System.Drawing.Point(10, 48);
			this.labelSMTPPort.Name = "labelSMTPPort";
			this.labelSMTPPort.Text = DALNERIO.Resources.ApplicationStrings.TxtSMTPPort;
			// 
			// numericUpDownSMTPPort
			// 
			this.numericUpDownSMTPPort.Location = new System.Drawing.Point(100, 46);
			this.numericUpDownSMTPPort.Name = "numericUpDownSMTPPort";
			this.numericUpDownSMTPPort.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownSMTPPort.TabIndex = 1;
			this.numericUpDownSMTPPort.Minimum = 1;
			this.numericUpDownSMTPPort.Maximum = 65535;
			// 
			// checkBoxSMTPAuth
			// 
			this.checkBoxSMTPAuth.AutoSize = true;
			this.checkBoxSMTPAuth.Location = new System.Drawing.Point(10, 72);
			this.checkBoxSMTPAuth.Name = "checkBoxSMTPAuth";
			this.checkBoxSMTPAuth.TabIndex = 2;
			this.checkBoxSMTPAuth.Text = DALNERIO.Resources.ApplicationStrings.TxtServerRequires;
			// 
			// labelUsername
			// 
			this.labelUsername.AutoSize = true;
			this.labelUsername.Location = new System.Drawing.Point(10, 100);
			this.labelUsername.Name = "labelUsername";
			this.labelUsername.Text = DALNERIO.Resources.ApplicationStrings.TxtUsername;
			// 
			// textBoxSMTPUsername
			// 
			this.textBoxSMTPUsername.Location = new System.Drawing.Point(100, 98);
			this.textBoxSMTPUsername.Name = "textBoxSMTPUsername";
			this.textBoxSMTPUsername.Size = new System.Drawing.Size(254, 20);
			this.textBoxSMTPUsername.TabIndex = 3;
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(10, 126);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Text = DALNERIO.Resources.ApplicationStrings.TxtPassword;
			// 
			// textBoxSMTPPassword
			// 
			this.textBoxSMTPPassword.Location = new System.Drawing.Point(100, 124);
			this.textBoxSMTPPassword.Name = "textBoxSMTPPassword";
			this.textBoxSMTPPassword.Size = new System.Drawing.Size(254, 20);
			this.textBoxSMTPPassword.TabIndex = 4;
			this.textBoxSMTPPassword.PasswordChar = '*';
			// 
			// tabPageExclusions
			// 
			this.tabPageExclusions.Controls.Add(this.labelExclusions);
			this.tabPageExclusions.Controls.Add(this.listBoxExclusions);
			this.tabPageExclusions.Controls.Add(this.textBoxExclusion);
			this.tabPageExclusions.Controls.Add(this.buttonAdd);
			this.tabPageExclusions.Controls.Add(this.buttonRemove);
			this.tabPageExclusions.Name = "tabPageExclusions";
			this.tabPageExclusions.Text = "Exclusions";
			// 
			// labelExclusions
			// 
			this.labelExclusions.AutoSize = true;
			this.labelExclusions.Location = new System.Drawing.Point(6, 8);
			this.labelExclusions.Name = "labelExclusions";
			this.labelExclusions.Text = DALNERIO.Resources.ApplicationStrings.TxtListOfGlobalExclusions;
			// 
			// listBoxExclusions
			// 
			this.listBoxExclusions.Location = new System.Drawing.Point(6, 28);
			this.listBoxExclusions.Name = "listBoxExclusions";
			this.listBoxExclusions.Size = new System.Drawing.Size(364, 160);
			this.listBoxExclusions.TabIndex = 0;
			// 
			// textBoxExclusion
			// 
			this.textBoxExclusion.Location = new System.Drawing.Point(6, 200);
			this.textBoxExclusion.Name = "textBoxExclusion";
			this.textBoxExclusion.Size = new System.Drawing.Size(208, 20);
			this.textBoxExclusion.TabIndex = 1;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(220, 198);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(72, 23);
			this.buttonAdd.TabIndex = 2;
			this.buttonAdd.Text = DALNERIO.Resources.ApplicationStrings.TxtAdd;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(298, 198);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(72, 23);
			this.buttonRemove.TabIndex = 3;
			this.buttonRemove.Text = DALNERIO.Resources.ApplicationStrings.TxtRemove;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(236, 276);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = DALNERIO.Resources.ApplicationStrings.TxtOK;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(317, 276);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = DALNERIO.Resources.ApplicationStrings.TxtCancel;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// Options
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(400, 307);
			this.Controls.Add(this.tabControlOptions);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Options";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = DALNERIO.Resources.ApplicationStrings.TxtServiceMonitorOptions;
			this.tabControlOptions.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.tabPageGeneral.PerformLayout();
			this.groupBoxGeneral.ResumeLayout(false);
			this.groupBoxGeneral.PerformLayout();
			this.groupBoxScheduledTests.ResumeLayout(false);
			this.groupBoxScheduledTests.PerformLayout();
			this.tabPageAlerts.ResumeLayout(false);
			this.tabPageAlerts.PerformLayout();
			this.groupBoxDefaultAlerts.ResumeLayout(false);
			this.groupBoxDefaultAlerts.PerformLayout();
			this.tabPageEmail.ResumeLayout(false);
			this.tabPageEmail.PerformLayout();
			this.groupBoxEmail.ResumeLayout(false);
			this.groupBoxEmail.PerformLayout();
			this.tabPageEmailServer.ResumeLayout(false);
			this.tabPageEmailServer.PerformLayout();
			this.groupBoxEmailServer.ResumeLayout(false);
			this.groupBoxEmailServer.PerformLayout();
			this.tabPageExclusions.ResumeLayout(false);
			this.tabPageExclusions.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
