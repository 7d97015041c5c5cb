/*
 * Edits a Host that the caller hands over through HostDetails. The host must be set before the
 * form loads, because Load reads it straight away. Load copies the host's settings into the
 * controls and lists its services and events. Nothing is written back until OK, so Cancel leaves
 * the host unchanged. OK copies the controls back into the same object and rewrites the exclusions
 * of the listed services.
 */
namespace DALNERIO
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// HostProperties - shows one host and edits its comment, alert settings and excluded services
	/// </summary>
	public class HostProperties : System.Windows.Forms.Form
	{
		#region Private Variables
		/// <summary>
		/// The form edits this object directly, so the caller sees the changes through its own
		/// reference after OK.
		/// </summary>
		private Host hostDetails;
		#endregion

		#region Public Properites
		public Host HostDetails
		{
			get
			{
				return hostDetails;
			}
			set
			{
				hostDetails = value;
			}
		}
		#endregion

		public HostProperties()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the host's details
		/// </summary>
		private void HostProperties_Load(object sender, System.EventArgs e)
		{
			labelHostName.Text = hostDetails.HostName;
			textBoxComment.Text = hostDetails.Comment;
			checkBoxSuspended.Checked = hostDetails.Suspended;
			checkBoxAlertUseDefaults.Checked = hostDetails.AlertUseDefaults;
			checkBoxAlertUseEmail.Checked = hostDetails.AlertUseEmail;
			textBoxAlertEmailTo.Text = hostDetails.AlertEmailTo;
			checkBoxAlertUseBalloon.Checked = hostDetails.AlertUseBalloon;
			// The stored time-out must lie between 0 and 600, the range set in the designer code,
			// or setting Value throws.
			numericUpDownAlertBalloonTimeOut.Value = hostDetails.AlertBalloonTimeOut;
			checkBoxAlertUseCommand.Checked = hostDetails.AlertUseCommand;
			textBoxAlertCommand.Text = hostDetails.AlertCommand;
			textBoxAlertCommandParameters.Text = hostDetails.AlertCommandParameters;
			labelVariables.Text = Options.CommandVariables;

			// the services of the last check, as the new host wizard lists them: the global
			// exclusions left out, and checked unless the host excludes them
			foreach (Service serv in hostDetails.PreviousServiceState)
			{
				ServiceMonitor.Exclusion exclusion = hostDetails.Exclusion(serv.DisplayName);
				if (exclusion == ServiceMonitor.Exclusion.NoExclusion || exclusion == ServiceMonitor.Exclusion.LocalExclusion)
				{
					// Only NoExclusion items start checked, so a service this host excludes is
					// listed unchecked.
					checkedListBoxServices.Items.Add(serv.DisplayName, exclusion == ServiceMonitor.Exclusion.NoExclusion);
				}
			}

			// Events are shown for reading only; buttonOK_Click writes nothing back from this
			// list.
			foreach (string hostEvent in hostDetails.Events)
			{
				listBoxEvents.Items.Add(hostEvent);
			}
		}

		/// <summary>
		/// Writes the changes into the host; an unchecked service becomes an exclusion
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			hostDetails.Comment = textBoxComment.Text;
			hostDetails.Suspended = checkBoxSuspended.Checked;
			hostDetails.AlertUseDefaults = checkBoxAlertUseDefaults.Checked;
			hostDetails.AlertUseEmail = checkBoxAlertUseEmail.Checked;
			hostDetails.AlertEmailTo = textBoxAlertEmailTo.Text;
			hostDetails.AlertUseBalloon = checkBoxAlertUseBalloon.Checked;
			// The control sets no decimal places, so the value is a whole number of seconds and
			// the cast to int drops nothing.
			hostDetails.AlertBalloonTimeOut = (int)numericUpDownAlertBalloonTimeOut.Value;
			hostDetails.AlertUseCommand = checkBoxAlertUseCommand.Checked;
			hostDetails.AlertCommand = textBoxAlertCommand.Text;
			hostDetails.AlertCommandParameters = textBoxAlertCommandParameters.Text;

			// Only listed services are touched, so exclusions for services not shown here stay as
			// they are. Each name is removed first and added again only if it is unchecked. For
			// example, unchecking "Spooler" leaves one entry added by this loop, and checking it
			// again removes the exclusion.
			for (int i = 0; i < checkedListBoxServices.Items.Count; i++)
			{
				string serviceName = checkedListBoxServices.Items[i].ToString();
				hostDetails.ServiceExclusions.Remove(serviceName);
				if (!checkedListBoxServices.GetItemChecked(i))
				{
					hostDetails.ServiceExclusions.Add(serviceName);
				}
			}

			// OK sets the result itself because buttonOK has no DialogResult in the designer code,
			// so the form closes only through this handler.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.TabControl tabControlHost;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.Label labelHostName;
		private System.Windows.Forms.Label labelComment;
		private System.Windows.Forms.TextBox textBoxComment;
		private System.Windows.Forms.CheckBox checkBoxSuspended;
		private System.Windows.Forms.TabPage tabPageAlerts;
		private System.Windows.Forms.CheckBox checkBoxAlertUseDefaults;
		private System.Windows.Forms.CheckBox checkBoxAlertUseEmail;
		private System.Windows.Forms.TextBox textBoxAlertEmailTo;
		private System.Windows.Forms.CheckBox checkBoxAlertUseBalloon;
		private System.Windows.Forms.NumericUpDown numericUpDownAlertBalloonTimeOut;
		private System.Windows.Forms.Label labelBalloonSeconds;
		private System.Windows.Forms.CheckBox checkBoxAlertUseCommand;
		private System.Windows.Forms.Label labelCommand;
		private System.Windows.Forms.TextBox textBoxAlertCommand;
		private System.Windows.Forms.Label labelParameters;
		private System.Windows.Forms.TextBox textBoxAlertCommandParameters;
		private System.Windows.Forms.Label labelVariables;
		private System.Windows.Forms.TabPage tabPageServices;
		private System.Windows.Forms.CheckedListBox checkedListBoxServices;
		private System.Windows.Forms.TabPage tabPageEvents;
		private System.Windows.Forms.ListBox listBoxEvents;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// Cancel carries the Cancel result and is the form's cancel button, so Escape also closes
		/// the form without writing to the host.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlHost = new System.Windows.Forms.TabControl();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.labelHostName = new System.Windows.Forms.Label();
			this.labelComment = new System.Windows.Forms.Label();
			this.textBoxComment = new System.Windows.Forms.TextBox();
			this.checkBoxSuspended = new System.Windows.Forms.CheckBox();
			this.tabPageAlerts = new System.Windows.Forms.TabPage();
			this.checkBoxAlertUseDefaults = new System.Windows.Forms.CheckBox();
			this.checkBoxAlertUseEmail = new System.Windows.Forms.CheckBox();
			this.textBoxAlertEmailTo = new System.Windows.Forms.TextBox();
			this.checkBoxAlertUseBalloon = new System.Windows.Forms.CheckBox();
			this.numericUpDownAlertBalloonTimeOut = new System.Windows.Forms.NumericUpDown();
			this.labelBalloonSeconds = new System.Windows.Forms.Label();
			this.checkBoxAlertUseCommand = new System.Windows.Forms.CheckBox();
			this.labelCommand = new System.Windows.Forms.Label();
			this.textBoxAlertCommand = new System.Windows.Forms.TextBox();
			this.labelParameters = new System.Windows.Forms.Label();
			this.textBoxAlertCommandParameters = new System.Windows.Forms.TextBox();
			this.labelVariables = new System.Windows.Forms.Label();
			this.tabPageServices = new System.Windows.Forms.TabPage();
			this.checkedListBoxServices = new System.Windows.Forms.CheckedListBox();
			this.tabPageEvents = new System.Windows.Forms.TabPage();
			this.listBoxEvents = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.tabControlHost.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.tabPageAlerts.SuspendLayout();
			this.tabPageServices.SuspendLayout();
			this.tabPageEvents.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlHost
			// 
			this.tabControlHost.Location = new System.Drawing.Point(8, 8);
			this.tabControlHost.Name = "tabControlHost";
			this.tabControlHost.Size = new System.Drawing.Size(384, 260);
			this.tabControlHost.TabIndex = 0;
			this.tabControlHost.Controls.Add(this.tabPageGeneral);
			this.tabControlHost.Controls.Add(this.tabPageAlerts);
			this.tabControlHost.Controls.Add(this.tabPageServices);
			this.tabControlHost.Controls.Add(this.tabPageEvents);
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.labelHostName);
			this.tabPageGeneral.Controls.Add(this.labelComment);
			this.tabPageGeneral.Controls.Add(this.textBoxComment);
			this.tabPageGeneral.Controls.Add(this.checkBoxSuspended);
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.Text = DALNERIO.Resources.ApplicationStrings.TxtGeneral;
			// 
			// labelHostName
			// 
			this.labelHostName.Location = new System.Drawing.Point(6, 10);
			this.labelHostName.Name = "labelHostName";
			this.labelHostName.Size = new System.Drawing.Size(364, 20);
			this.labelHostName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			// 
			// labelComment
			// 
			this.labelComment.AutoSize = true;
			this.labelComment.Location = new System.Drawing.Point(6, 40);
			this.labelComment.Name = "labelComment";
			this.labelComment.Text = "Comment";
			// 
			// textBoxComment
			// 
			this.textBoxComment.Location = new System.Drawing.Point(6, 58);
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(364, 80);
			this.textBoxComment.TabIndex = 0;
			this.textBoxComment.Multiline = true;
			// 
			// checkBoxSuspended
			// 
			this.checkBoxSuspended.AutoSize = true;
			this.checkBoxSuspended.Location = new System.Drawing.Point(6, 148);
			this.checkBoxSuspended.Name = "checkBoxSuspended";
			this.checkBoxSuspended.TabIndex = 1;
			this.checkBoxSuspended.Text = "Suspend the monitoring of this host";
			// 
			// tabPageAlerts
			// 
			this.tabPageAlerts.Controls.Add(this.checkBoxAlertUseDefaults);
			this.tabPageAlerts.Controls.Add(this.checkBoxAlertUseEmail);
			this.tabPageAlerts.Controls.Add(this.textBoxAlertEmailTo);
			this.tabPageAlerts.Controls.Add(this.checkBoxAlertUseBalloon);
			this.tabPageAlerts.Controls.Add(this.numericUpDownAlertBalloonTimeOut);
			this.tabPageAlerts.Controls.Add(this.labelBalloonSeconds);
			this.tabPageAlerts.Controls.Add(this.checkBoxAlertUseCommand);
			this.tabPageAlerts.Controls.Add(this.labelCommand);
			this.tabPageAlerts.Controls.Add(this.textBoxAlertCommand);
			this.tabPageAlerts.Controls.Add(this.labelParameters);
			this.tabPageAlerts.Controls.Add(this.textBoxAlertCommandParameters);
			this.tabPageAlerts.Controls.Add(this.labelVariables);
			this.tabPageAlerts.Name = "tabPageAlerts";
			this.tabPageAlerts.Text = DALNERIO.Resources.ApplicationStrings.TxtAlertSettings;
			// 
			// checkBoxAlertUseDefaults
			// 
			this.checkBoxAlertUseDefaults.AutoSize = true;
			this.checkBoxAlertUseDefaults.Location = new System.Drawing.Point(6, 8);
			this.checkBoxAlertUseDefaults.Name = "checkBoxAlertUseDefaults";
			this.checkBoxAlertUseDefaults.TabIndex = 0;
			this.checkBoxAlertUseDefaults.Text = DALNERIO.Resources.ApplicationStrings.TxtDefaults;
			// 
			// checkBoxAlertUseEmail
			// 
			this.checkBoxAlertUseEmail.AutoSize = true;
			this.checkBoxAlertUseEmail.Location = new System.Drawing.Point(6, 32);
			this.checkBoxAlertUseEmail.Name = "checkBoxAlertUseEmail";
			this.checkBoxAlertUseEmail.TabIndex = 1;
			this.checkBoxAlertUseEmail.Text = DALNERIO.Resources.ApplicationStrings.TxtEmail;
			// 
			// textBoxAlertEmailTo
			// 
			this.textBoxAlertEmailTo.Location = new System.Drawing.Point(110, 30);
			this.textBoxAlertEmailTo.Name = "textBoxAlertEmailTo";
			this.textBoxAlertEmailTo.Size = new System.Drawing.Size(260, 20);
			this.textBoxAlertEmailTo.TabIndex = 2;
			// 
			// checkBoxAlertUseBalloon
			// 
			this.checkBoxAlertUseBalloon.AutoSize = true;
			this.checkBoxAlertUseBalloon.Location = new System.Drawing.Point(6, 56);
			this.checkBoxAlertUseBalloon.Name = "checkBoxAlertUseBalloon";
			this.checkBoxAlertUseBalloon.TabIndex = 3;
			this.checkBoxAlertUseBalloon.Text = DALNERIO.Resources.ApplicationStrings.TxtUsePopUp;
			// 
			// numericUpDownAlertBalloonTimeOut
			// 
			this.numericUpDownAlertBalloonTimeOut.Location = new System.Drawing.Point(200, 54);
			this.numericUpDownAlertBalloonTimeOut.Name = "numericUpDownAlertBalloonTimeOut";
			this.numericUpDownAlertBalloonTimeOut.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownAlertBalloonTimeOut.TabIndex = 4;
			this.numericUpDownAlertBalloonTimeOut.Minimum = 0;
			this.numericUpDownAlertBalloonTimeOut.Maximum = 600;
			// 
			// labelBalloonSeconds
			// 
			this.labelBalloonSeconds.AutoSize = true;
			this.labelBalloonSeconds.Location = new System.Drawing.Point(266, 56);
			this.labelBalloonSeconds.Name = "labelBalloonSeconds";
			this.labelBalloonSeconds.Text = DALNERIO.Resources.ApplicationStrings.TxtSeconds;
			// 
			// checkBoxAlertUseCommand
			// 
			this.checkBoxAlertUseCommand.AutoSize = true;
			this.checkBoxAlertUseCommand.Location = new System.Drawing.Point(6, 80);
			this.checkBoxAlertUseCommand.Name = "checkBoxAlertUseCommand";
			this.checkBoxAlertUseCommand.TabIndex = 5;
			this.checkBoxAlertUseCommand.Text = DALNERIO.Resources.ApplicationStrings.TxtExecuteCommand;
			// 
			// labelCommand
			// 
			this.labelCommand.AutoSize = true;
			this.labelCommand.Location = new System.Drawing.Point(6, 104);
			this.labelCommand.Name = "labelCommand";
			this.labelCommand.Text = DALNERIO.Resources.ApplicationStrings.TxtCommand;
			// 
			// textBoxAlertCommand
			// 
			this.textBoxAlertCommand.Location = new System.Drawing.Point(110, 102);
			this.textBoxAlertCommand.Name = "textBoxAlertCommand";
			this.textBoxAlertCommand.Size = new System.Drawing.Size(260, 20);
			this.textBoxAlertCommand.TabIndex = 6;
			// 
			// labelParameters
			// 
			this.labelParameters.AutoSize = true;
			this.labelParameters.Location = new System.Drawing.Point(6, 128);
			this.labelParameters.Name = "labelParameters";
			this.labelParameters.Text = DALNERIO.Resources.ApplicationStrings.TxtParameters;
			// 
			// textBoxAlertCommandParameters
			// 
			this.textBoxAlertCommandParameters.Location = new System.Drawing.Point(110, 126);
			this.textBoxAlertCommandParameters.Name = "textBoxAlertCommandParameters";
			this.textBoxAlertCommandParameters.Size = new System.Drawing.Size(260, 20);
			this.textBoxAlertCommandParameters.TabIndex = 7;
			// 
			// labelVariables
			// 
			this.labelVariables.Location = new System.Drawing.Point(6, 152);
			this.labelVariables.Name = "labelVariables";
			this.labelVariables.Size = new System.Drawing.Size(364, 80);
			// 
			// tabPageServices
			// 
			this.tabPageServices.Controls.Add(this.checkedListBoxServices);
			this.tabPageServices.Name = "tabPageServices";
			this.tabPageServices.Text = DALNERIO.Resources.ApplicationStrings.TxtServices;
			// 
			// checkedListBoxServices
			// 
			this.checkedListBoxServices.Location = new System.Drawing.Point(6, 6);
			this.checkedListBoxServices.Name = "checkedListBoxServices";
			this.checkedListBoxServices.Size = new System.Drawing.Size(364, 222);
			this.checkedListBoxServices.TabIndex = 0;
			this.checkedListBoxServices.CheckOnClick = true;
			this.checkedListBoxServices.Sorted = true;
			// 
			// tabPageEvents
			// 
			this.tabPageEvents.Controls.Add(this.listBoxEvents);
			this.tabPageEvents.Name = "tabPageEvents";
			this.tabPageEvents.Text = "Events";
			// 
			// listBoxEvents
			// 
			this.listBoxEvents.Location = new System.Drawing.Point(6, 6);
			this.listBoxEvents.Name = "listBoxEvents";
			this.listBoxEvents.Size = new System.Drawing.Size(364, 222);
			this.listBoxEvents.TabIndex = 0;
			this.listBoxEvents.HorizontalScrollbar = true;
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
			// HostProperties
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(400, 307);
			this.Controls.Add(this.tabControlHost);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HostProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Host Properties";
			Load += new System.EventHandler(this.HostProperties_Load);
			this.tabControlHost.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.tabPageGeneral.PerformLayout();
			this.tabPageAlerts.ResumeLayout(false);
			this.tabPageAlerts.PerformLayout();
			this.tabPageServices.ResumeLayout(false);
			this.tabPageServices.PerformLayout();
			this.tabPageEvents.ResumeLayout(false);
			this.tabPageEvents.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
