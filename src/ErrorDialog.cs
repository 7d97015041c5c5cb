/*
 * A fixed modal dialog that shows a title, a message, a system icon and an optional help address.
 * The shorter constructor passes an empty address, which hides the help line. GetIcon turns the
 * enum value into a system icon, which the dialog shows as a bitmap.
 */
namespace DALNERIO
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// ErrorDialog - shows a message with an icon, an optional help address and OK
	/// </summary>
	public class ErrorDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// The icons the dialog can show
		/// </summary>
		public enum errorDialogIcon
		{
			dialogIconError,
			Stop,
			Warn,
			ERRICON_EXCLAMATION,
			ERRICON_QUESTION
		}

		/// <summary>
		/// Forwarding an empty address means labelHelp ends up hidden.
		/// </summary>
		public ErrorDialog(string title, string message, errorDialogIcon icon) : this(title, message, "", icon)
		{
		}

		public ErrorDialog(string title, string message, string helpAddress, errorDialogIcon icon)
		{
			InitializeComponent();
			this.Text = title;
			labelMessage.Text = message;
			labelHelp.Text = helpAddress;
			// A null or empty address hides the help line; any other text is shown unchanged.
			labelHelp.Visible = (helpAddress != null && helpAddress != "");
			pictureBoxIcon.Image = GetIcon(icon).ToBitmap();
		}

		/// <summary>
		/// Maps the dialog icon onto the system icon that is shown
		/// </summary>
		public static Icon GetIcon(errorDialogIcon icon)
		{
			// Stop maps to the Hand icon. dialogIconError, and any number cast to the enum that
			// names none of its members, both fall through to Error.
			switch (icon)
			{
				case errorDialogIcon.Stop:
					return SystemIcons.Hand;
				case errorDialogIcon.Warn:
					return SystemIcons.Warning;
				case errorDialogIcon.ERRICON_EXCLAMATION:
					return SystemIcons.Exclamation;
				case errorDialogIcon.ERRICON_QUESTION:
					return SystemIcons.Question;
				case errorDialogIcon.dialogIconError:
				default:
					return SystemIcons.Error;
			}
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.PictureBox pictureBoxIcon;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Label labelHelp;
		private System.Windows.Forms.Button buttonOK;

		private void InitializeComponent()
		{
			this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.labelHelp = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureBoxIcon
			// 
			this.pictureBoxIcon.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxIcon.Name = "pictureBoxIcon";
			this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxIcon.TabStop = false;
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(56, 12);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(316, 96);
			this.labelMessage.TabIndex = 1;
			// 
			// labelHelp
			// 
			this.labelHelp.Location = new System.Drawing.Point(56, 112);
			this.labelHelp.Name = "labelHelp";
			this.labelHelp.Size = new System.Drawing.Size(316, 16);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(297, 136);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// ErrorDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(384, 171);
			this.Controls.Add(this.pictureBoxIcon);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.labelHelp);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
