/*
 * Lets the user pick computers from the Active Directory domain and add them as monitored hosts.
 * On load it reads the domain's default naming context from RootDSE, stores it in domainPath and
 * lists every organisational unit below it. Choosing a unit fills the checked list with that
 * unit's computers. Import resolves each checked name through DNS, skips names already in
 * ServiceMonitor.serviceMonitorHosts and adds a new Host for each of the others. Every failure
 * goes through ShowError, which adds the exception text and a help page address.
 */
namespace DALNERIO
{
	using System;
	using System.DirectoryServices;
	using System.Windows.Forms;

	/// <summary>
	/// ADImport - lists the computers of an organisational unit of the Active Directory domain
	/// and adds the chosen ones as hosts
	/// </summary>
	public class ADImport : System.Windows.Forms.Form
	{
		#region Private Variables
		private string domainPath;
		#endregion

		public ADImport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Finds the domain and lists its organisational units
		/// </summary>
		private void ADImport_Load(object sender, System.EventArgs e)
		{
			try
			{
				DirectoryEntry rootDSE = new DirectoryEntry("LDAP://RootDSE");
				domainPath = "LDAP://" + rootDSE.Properties["defaultNamingContext"].Value.ToString();
				labelDomain.Text = domainPath;
			}
			catch (Exception ex)
			{
				ShowError(DALNERIO.Resources.ApplicationStrings.ErrCantFindDomain, ex, "errcantfinddomain.html");
				// The form closes here because domainPath was never set, so the unit search would
				// have no root to start from.
				this.Close();
				return;
			}

			try
			{
				// DirectorySearcher searches the whole subtree by default, so nested units are
				// listed too, each under its full distinguished name.
				DirectorySearcher ouSearcher = new DirectorySearcher(new DirectoryEntry(domainPath), "(objectClass=organizationalUnit)");
				ouSearcher.PropertiesToLoad.Add("distinguishedName");
				foreach (SearchResult ou in ouSearcher.FindAll())
				{
					listBoxOUs.Items.Add(ou.Properties["distinguishedName"][0].ToString());
				}
			}
			catch (Exception ex)
			{
				ShowError(DALNERIO.Resources.ApplicationStrings.ErrOUSearchException, ex, "erroussearchexception.html");
			}
		}

		/// <summary>
		/// Lists the computers of the chosen organisational unit
		/// </summary>
		private void listBoxOUs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The list is cleared first, so a cleared selection or a failed search leaves it empty
			// rather than showing the previous unit's computers.
			checkedListBoxComputers.Items.Clear();
			if (listBoxOUs.SelectedItem == null)
			{
				return;
			}
			try
			{
				// The search covers the subtree, so computers in child units of the chosen unit
				// are listed as well.
				DirectorySearcher computerSearcher = new DirectorySearcher(new DirectoryEntry("LDAP://" + listBoxOUs.SelectedItem.ToString()), "(objectClass=computer)");
				computerSearcher.PropertiesToLoad.Add("dNSHostName");
				computerSearcher.PropertiesToLoad.Add("name");
				foreach (SearchResult computer in computerSearcher.FindAll())
				{
					// the DNS name where the directory holds one, otherwise the computer's name
					if (computer.Properties["dNSHostName"].Count > 0)
						checkedListBoxComputers.Items.Add(computer.Properties["dNSHostName"][0].ToString());
					else
						checkedListBoxComputers.Items.Add(computer.Properties["name"][0].ToString());
				}
			}
			catch (Exception ex)
			{
				ShowError(DALNERIO.Resources.ApplicationStrings.ErrComputerSearchException, ex, "errcomputersearchexception.html");
			}
		}

		/// <summary>
		/// Adds the chosen computers as hosts, the way the new host wizard adds one
		/// </summary>
		private void buttonImport_Click(object sender, System.EventArgs e)
		{
			// With nothing checked the dialog reports this and stays open so the user can choose
			// again.
			if (checkedListBoxComputers.CheckedItems.Count == 0)
			{
				ShowError(DALNERIO.Resources.ApplicationStrings.ErrNoADHostsToImport, null, "errnoadhoststoimport.html");
				return;
			}
			foreach (object computer in checkedListBoxComputers.CheckedItems)
			{
				// the unregistered version keeps its host limit
				if (ServiceMonitor.demo && ServiceMonitor.serviceMonitorHosts.Count >= ServiceMonitor.demoRestriction)
				{
					// The break stops the import at the limit. Hosts added earlier in the loop
					// stay in the list, and the dialog still closes with OK.
					MessageBox.Show("The unregistered version of Service Monitor will only allow a total of "+
						ServiceMonitor.demoRestriction.ToString()+" hosts to be added.",
						"ServiceMonitor is unregistered",MessageBoxButtons.OK,MessageBoxIcon.Information);
					break;
				}
				try
				{
					// The name the resolver returns is lowercased so the duplicate check below
					// ignores case. A name that cannot be resolved throws, and only that computer
					// is reported before the loop moves on.
					string hostName = System.Net.Dns.GetHostEntry(computer.ToString()).HostName.ToLower();
					bool listed = false;
					foreach (Host host in ServiceMonitor.serviceMonitorHosts)
					{
						if (host.HostName.ToLower() == hostName)
							listed = true;
					}
					if (!listed)
					{
						Host newHost = new Host();
						newHost.HostName = hostName;
						// The new host is tested and given a change time before it goes into the
						// shared list.
						newHost.PerformTest(true);
						newHost.LastChange = DateTime.Now.ToString();
						lock (ServiceMonitor.serviceMonitorHosts) ServiceMonitor.serviceMonitorHosts.Add(newHost);
					}
				}
				catch (Exception ex)
				{
					ShowError(DALNERIO.Resources.ApplicationStrings.ErrcantResolveServices + "'" + computer.ToString() + "'.", ex, "errcantresolveservices.html");
				}
			}
			// OK is returned even when some or all checked computers failed or were already
			// listed.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Appends ErrorDetails and the exception message only when ex is not null. Builds the
		/// shown address from ErrorHTTP plus helpPage, always uses the Warn icon, and waits until
		/// the user closes the dialog.
		/// </summary>
		private void ShowError(string message, Exception ex, string helpPage)
		{
			if (ex != null)
			{
				message += DALNERIO.Resources.ApplicationStrings.ErrorDetails + ex.Message;
			}
			ErrorDialog errDialog = new ErrorDialog(DALNERIO.Resources.ApplicationStrings.AppName, message,
				DALNERIO.Resources.ApplicationStrings.ErrorHTTP + helpPage, ErrorDialog.errorDialogIcon.Warn);
			errDialog.ShowDialog();
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.Label labelDomain;
		private System.Windows.Forms.Label labelOUs;
		private System.Windows.Forms.ListBox listBoxOUs;
		private System.Windows.Forms.Label labelComputers;
		private System.Windows.Forms.CheckedListBox checkedListBoxComputers;
		private System.Windows.Forms.Button buttonImport;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// Import is the accept button, so pressing Enter runs the import. Cancel closes the dialog
		/// with a Cancel result, and no hosts are added.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelDomain = new System.Windows.Forms.Label();
			this.labelOUs = new System.Windows.Forms.Label();
			this.listBoxOUs = new System.Windows.Forms.ListBox();
			this.labelComputers = new System.Windows.Forms.Label();
			this.checkedListBoxComputers = new System.Windows.Forms.CheckedListBox();
			this.buttonImport = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelDomain
			// 
			this.labelDomain.Location = new System.Drawing.Point(10, 9);
			this.labelDomain.Name = "labelDomain";
			this.labelDomain.Size = new System.Drawing.Size(356, 20);
			// 
			// labelOUs
			// 
			this.labelOUs.AutoSize = true;
			this.labelOUs.Location = new System.Drawing.Point(10, 32);
			this.labelOUs.Name = "labelOUs";
			this.labelOUs.Text = "Organisational units";
			// 
			// listBoxOUs
			// 
			this.listBoxOUs.Location = new System.Drawing.Point(10, 50);
			this.listBoxOUs.Name = "listBoxOUs";
			this.listBoxOUs.Size = new System.Drawing.Size(356, 95);
			this.listBoxOUs.TabIndex = 0;
			this.listBoxOUs.SelectedIndexChanged += new System.EventHandler(this.listBoxOUs_SelectedIndexChanged);
			// 
			// labelComputers
			// 
			this.labelComputers.AutoSize = true;
			this.labelComputers.Location = new System.Drawing.Point(10, 152);
			this.labelComputers.Name = "labelComputers";
			this.labelComputers.Text = "Computers to import";
			// 
			// checkedListBoxComputers
			// 
			this.checkedListBoxComputers.Location = new System.Drawing.Point(10, 170);
			this.checkedListBoxComputers.Name = "checkedListBoxComputers";
			this.checkedListBoxComputers.Size = new System.Drawing.Size(356, 124);
			this.checkedListBoxComputers.TabIndex = 1;
			this.checkedListBoxComputers.CheckOnClick = true;
			this.checkedListBoxComputers.Sorted = true;
			// 
			// buttonImport
			// 
			this.buttonImport.Location = new System.Drawing.Point(210, 304);
			this.buttonImport.Name = "buttonImport";
			this.buttonImport.Size = new System.Drawing.Size(75, 23);
			this.buttonImport.TabIndex = 2;
			this.buttonImport.Text = "Import";
			this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(291, 304);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = DALNERIO.Resources.ApplicationStrings.TxtCancel;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// ADImport
			// 
			this.AcceptButton = this.buttonImport;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(378, 338);
			this.Controls.Add(this.labelDomain);
			this.Controls.Add(this.labelOUs);
			this.Controls.Add(this.listBoxOUs);
			this.Controls.Add(this.labelComputers);
			this.Controls.Add(this.checkedListBoxComputers);
			this.Controls.Add(this.buttonImport);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ADImport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import from Active Directory";
			Load += new System.EventHandler(this.ADImport_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
