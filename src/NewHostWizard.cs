/*
 * A three-page Windows Forms wizard adds a host. It resolves the name the user types and turns it
 * away if ServiceMonitor.serviceMonitorHosts already lists it. It then has the Host given through
 * HostDetails test its services, and lets the user uncheck services to exclude. currentWizardPage
 * drives both the layout in SetWizardPage and the action in buttonNext_Click. Page 1 is the
 * waiting state during the lookup and also the state left after a failure. The wizard never
 * creates a Host itself, so the caller supplies one and reads the results from that same instance.
 */
namespace DALNERIO
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for NewHostWizard.
	/// </summary>
	public class NewHostWizard : System.Windows.Forms.Form
	{
		#region Private Variables
		/// <summary>
		/// 0 is host entry, 1 is lookup in progress or failed, 2 is service selection.
		/// </summary>
		private int currentWizardPage;
		/// <summary>
		/// The DNS result of the last lookup; its HostName, lowercased, becomes the stored host
		/// name.
		/// </summary>
		private System.Net.IPHostEntry thisHost;
		private Host hostDetails;
		#endregion

		#region Public Properites
		/// <summary>
		/// The wizard writes HostName, LastChange and ServiceExclusions into this object in place.
		/// </summary>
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

		#region Form Functions
		/// <summary>
		/// Constructor
		/// </summary>
		public NewHostWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			currentWizardPage = 0;
			textBoxHost.Focus();
			this.SetWizardPage();
		}


		/// <summary>
		/// Changes the layout of the wizard depending in the current page
		/// </summary>
		private void SetWizardPage()
		{
			switch (currentWizardPage)
			{
				case 0:
					label0.Visible = true;
					label0.Text=DALNERIO.Resources.ApplicationStrings.TxtThisWizardWill;

					label1.Visible = true;
					label1.Text = DALNERIO.Resources.ApplicationStrings.TxtPleaseEnterTheHostname;

					this.buttonNext.Text = DALNERIO.Resources.ApplicationStrings.TxtNext;
					this.buttonBack.Enabled = false;
					this.buttonNext.Enabled = true;
					this.buttonCancel.Enabled = true;
					this.checkedListBoxServices.Visible = false;
					this.textBoxHost.Visible = true;
					this.labelHostnameIPAddress.Visible = true;

					// Returning to page 0 with an empty box keeps Next disabled, matching
					// textBoxHost_TextChanged.
					if (this.textBoxHost.Text == "")
					{
						this.buttonNext.Enabled = false;
					}
					else
					{
						this.buttonNext.Enabled = true;
					}
					break;

				case 1:
					label0.Visible = true;
					label0.Text=DALNERIO.Resources.ApplicationStrings.TxtPleaaseWaitWhilst + this.textBoxHost.Text.Trim() + "'.";

					label1.Visible = false;

					this.buttonNext.Text = DALNERIO.Resources.ApplicationStrings.TxtNext;
					// Every button is disabled so nothing can be clicked while the blocking lookup
					// and service query run.
					this.buttonNext.Enabled = false;
					this.buttonCancel.Enabled = false;
					this.checkedListBoxServices.Visible = false;
					this.buttonBack.Enabled = false;
					this.textBoxHost.Visible = false;
					this.labelHostnameIPAddress.Visible = false;
					break;

				case 2:
					label0.Visible = true;
					label0.Text=DALNERIO.Resources.ApplicationStrings.TxtPleaseSelectWhich + this.textBoxHost.Text.Trim() + DALNERIO.Resources.ApplicationStrings.TxtYouWouldLikeTo;

					label1.Visible = false;
					this.checkedListBoxServices.Visible = true;
					// On this page Next reads Finish and is handled by case 2 of buttonNext_Click.
					this.buttonNext.Text = DALNERIO.Resources.ApplicationStrings.TxtFinish;
					this.buttonNext.Enabled = true;
					this.buttonCancel.Enabled = true;
					this.buttonBack.Enabled = true;
					this.textBoxHost.Visible = false;
					this.labelHostnameIPAddress.Visible = false;
					break;
			}
		}

		#endregion

		#region Button Click Events
		/// <summary>
		/// Takes the current entry or checked services based on the current page
		/// </summary>
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			switch (currentWizardPage)
			{
				case 0:
					currentWizardPage++;
					this.SetWizardPage();
					// Forces the page 1 wait message to paint before the blocking DNS call;
					// without it the change would not show until the handler returns.
					this.Refresh();
					try
					{
						try
						{
							thisHost =  System.Net.Dns.GetHostEntry(this.textBoxHost.Text.Trim());
						}
						catch(Exception ex)
						{
							// Wraps the resolver's error so the outer catch shows one message with
							// its reason.
							throw new Exception(DALNERIO.Resources.ApplicationStrings.TxtUnableToConnect + ex.Message);
						}
						if (ServiceMonitor.serviceMonitorHosts.Count != 0)
						{
							foreach (Host host in ServiceMonitor.serviceMonitorHosts)
							{
								// Compares the resolved names case-insensitively, so two spellings
								// that resolve to the same name count as a duplicate.
								if (host.HostName.ToLower() == thisHost.HostName.ToLower())
								{
									throw new Exception(DALNERIO.Resources.ApplicationStrings.ErrThisHostIs);
								}
							}
						}

						hostDetails.HostName = thisHost.HostName.ToLower();

						// If we get this far we have a new host, query the services
						hostDetails.PerformTest(true);

						this.checkedListBoxServices.Items.Clear();
						int serviceCount = 0;
						// A service is listed, checked, unless its display name matches an entry
						// in ServiceMonitor.globalExclusions, ignoring case. Globally excluded
						// services are never listed, so they never become host exclusions.
						foreach (Service serv in hostDetails.PreviousServiceState)
						{
							bool add = true;
							// check if the service is in the global exclusions
							foreach (string serviceExclusion in ServiceMonitor.globalExclusions)
							{
								if (serviceExclusion.ToLower() == serv.DisplayName.ToLower())
									add = false;
							}
							
							if (add)
							{
								this.checkedListBoxServices.Items.Add(serv.DisplayName, true);
								serviceCount++;
							}
						}

						// A query that returned nothing, or only globally excluded services, is
						// treated as a failure.
						if (serviceCount==0)
						{
							throw new Exception(DALNERIO.Resources.ApplicationStrings.ErrUnableToQuery);
						}
										
					
						hostDetails.LastChange = DateTime.Now.ToString();

						currentWizardPage++;
						this.SetWizardPage();

						checkedListBoxServices.Sorted=true;

					}
					catch (Exception serviceChangeEx)
					{
						// Any failure lands here. The page 1 text is replaced by the error, and
						// Back and Cancel are re-enabled. Case 1 has no branch in this switch, so
						// Next does nothing until Back returns to page 0.
						label0.Text = DALNERIO.Resources.ApplicationStrings.ErrServiceMonitorIsNotAbleTo + this.textBoxHost.Text.Trim() + "'.";
						label0.Visible = true;
						
						label1.Text = DALNERIO.Resources.ApplicationStrings.ErrPleaseCheckThat + serviceChangeEx.Message + "'";
						label1.Visible = true;
						
						this.buttonBack.Enabled = true;
						this.buttonCancel.Enabled = true;

						currentWizardPage=1;
					}
					break;

				// Exclusions are every listed item minus the checked ones. For example, with A, B
				// and C listed and B unchecked, all three are added, then A and C are removed,
				// leaving B.
				case 2:
					// now we have to go through the check list box and mark
					// off all of the exclusions
					for (int i=0;i<this.checkedListBoxServices.Items.Count; i++)
					{
						hostDetails.ServiceExclusions.Add(this.checkedListBoxServices.Items[i].ToString());
					}

					for (int i=0; i<this.checkedListBoxServices.CheckedItems.Count; i++)
					{
						hostDetails.ServiceExclusions.Remove(this.checkedListBoxServices.CheckedItems[i].ToString());
					}

					this.Close();
					break;
			}
		}
		/// <summary>
		/// Back always returns to page 0, whether from page 2 or after a failure. Host fields set
		/// earlier stay as they are until the next lookup overwrites them.
		/// </summary>
		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			currentWizardPage = 0;
			this.SetWizardPage();
		}
		private void textBoxHost_TextChanged(object sender, System.EventArgs e)
		{
			if (this.textBoxHost.Text != "")
			{
				this.buttonNext.Enabled = true;
			}
			else
			{
				this.buttonNext.Enabled = false;
			}
		}
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Escape also lands here through CancelButton. The blank HostName lets the caller tell
			// a cancel from a finish.
			hostDetails.HostName="";
		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Label label0;
		private System.Windows.Forms.TextBox textBoxHost;
		private System.Windows.Forms.Label labelHostnameIPAddress;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.CheckedListBox checkedListBoxServices;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// label1 and checkedListBoxServices share location (10, 62); SetWizardPage shows only one
		/// of them on each page.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.label0 = new System.Windows.Forms.Label();
			this.textBoxHost = new System.Windows.Forms.TextBox();
			this.labelHostnameIPAddress = new System.Windows.Forms.Label();
			this.buttonBack = new System.Windows.Forms.Button();
			this.checkedListBoxServices = new System.Windows.Forms.CheckedListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(291, 222);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonNext.Location = new System.Drawing.Point(210, 222);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(75, 23);
			this.buttonNext.TabIndex = 2;
			this.buttonNext.Text = "Next >";
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// label0
			// 
			this.label0.Location = new System.Drawing.Point(10, 9);
			this.label0.Name = "label0";
			this.label0.Size = new System.Drawing.Size(356, 50);
			this.label0.TabIndex = 3;
			this.label0.Text = "Label 0";
			// 
			// textBoxHost
			// 
			this.textBoxHost.Location = new System.Drawing.Point(138, 167);
			this.textBoxHost.Name = "textBoxHost";
			this.textBoxHost.Size = new System.Drawing.Size(228, 20);
			this.textBoxHost.TabIndex = 0;
			this.textBoxHost.TextChanged += new System.EventHandler(this.textBoxHost_TextChanged);
			// 
			// labelHostnameIPAddress
			// 
			this.labelHostnameIPAddress.Location = new System.Drawing.Point(12, 167);
			this.labelHostnameIPAddress.Name = "labelHostnameIPAddress";
			this.labelHostnameIPAddress.Size = new System.Drawing.Size(120, 20);
			this.labelHostnameIPAddress.TabIndex = 6;
			this.labelHostnameIPAddress.Text = "Hostname / IP Address";
			this.labelHostnameIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonBack
			// 
			this.buttonBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBack.Location = new System.Drawing.Point(138, 222);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(75, 23);
			this.buttonBack.TabIndex = 7;
			this.buttonBack.Text = "< Back";
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// checkedListBoxServices
			// 
			this.checkedListBoxServices.CheckOnClick = true;
			this.checkedListBoxServices.FormattingEnabled = true;
			this.checkedListBoxServices.HorizontalScrollbar = true;
			this.checkedListBoxServices.Location = new System.Drawing.Point(10, 62);
			this.checkedListBoxServices.Name = "checkedListBoxServices";
			this.checkedListBoxServices.Size = new System.Drawing.Size(356, 139);
			this.checkedListBoxServices.TabIndex = 9;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(356, 78);
			this.label1.TabIndex = 10;
			this.label1.Text = "label1";
			// 
			// NewHostWizard
			// 
			this.AcceptButton = this.buttonNext;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(378, 264);
			this.ControlBox = false;
			this.Controls.Add(this.buttonBack);
			this.Controls.Add(this.labelHostnameIPAddress);
			this.Controls.Add(this.textBoxHost);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.label0);
			this.Controls.Add(this.checkedListBoxServices);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewHostWizard";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add New Host Wizard";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

}
