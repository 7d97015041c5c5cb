namespace DALNERIO
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// AboutBox1 - the product's name, version, copyright and home page
	/// </summary>
	public class AboutBox1 : System.Windows.Forms.Form
	{
		public AboutBox1()
		{
			InitializeComponent();
			// These texts are set after InitializeComponent because that call creates the labels,
			// and the designer code leaves their text unset.
			this.Text = "About " + DALNERIO.Resources.ApplicationStrings.AppName;
			labelProductName.Text = DALNERIO.Resources.ApplicationStrings.AppName;
			labelVersion.Text = "Version " + DALNERIO.Resources.ApplicationStrings.AppMajorVersion;
			labelCopyright.Text = DALNERIO.Resources.ApplicationStrings.AppCopyright;
			labelHomePage.Text = DALNERIO.Resources.ApplicationStrings.AppHomePage;
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.Label labelProductName;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.Label labelHomePage;
		private System.Windows.Forms.Button buttonOK;

		private void InitializeComponent()
		{
			this.labelProductName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.labelHomePage = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelProductName
			// 
			this.labelProductName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelProductName.Location = new System.Drawing.Point(12, 12);
			this.labelProductName.Name = "labelProductName";
			this.labelProductName.Size = new System.Drawing.Size(296, 24);
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(12, 44);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(296, 18);
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(12, 66);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(296, 18);
			// 
			// labelHomePage
			// 
			this.labelHomePage.Location = new System.Drawing.Point(12, 88);
			this.labelHomePage.Name = "labelHomePage";
			this.labelHomePage.Size = new System.Drawing.Size(296, 18);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(233, 118);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// AboutBox1
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(320, 153);
			this.Controls.Add(this.labelProductName);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.labelHomePage);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox1";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
