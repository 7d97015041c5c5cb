namespace DALNERIO
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/**
	 * <summary>A Registration Form Dialog</summary>
	 *
	 * <remarks>
	 * Allows user to enter their registration code
	 * </remarks>
	 */
	public class Registration : System.Windows.Forms.Form
	{
		/**
		 * <summary>Keeps track of the number of registrations</summary>
		 *
		 * <remarks>
		 * <para>in this registration session</para>
		 * </remarks>
		 */
		private int						regCount;
		/**
		 * <summary>The component's collection used to design/summary component</summary>
		 *
		 * <remarks>
		 * <para>This container is normally not used as the container is</para>
		 * <para>added to by the designer normally by the form's 
		 * <see cref="InitializeComponent">InitializeComponent</see>
		 * method below.</para>
		 * </remarks>
		 */
		private System.ComponentModel.IContainer				components;
		/**
		 * <summary>Label containing the text: Registered email address</summary>
		 */
		private System.Windows.Forms.Label label1;
		/**
		 * <summary>Label containing the text: Registration code</summary>
		 */
		private System.Windows.Forms.Label label2;
		/**
		 * <summary>Textbox for registered email address entry</summary>
		 */
		private System.Windows.Forms.TextBox textBoxName;
		/**
		 * <summary>Textbox №1 for registration code entry</summary>
		 */
		private System.Windows.Forms.TextBox textBoxCode1;
		/**
		 * <summary>The OK button</summary>
		 */
		private System.Windows.Forms.Button buttonOK;
		/**
		 * <summary>The Cancel Button</summary>
		 */
		private System.Windows.Forms.Button buttonCancel;
		/**
		 * <summary>Textbox №2 for registration code entry</summary>
		 */
		private System.Windows.Forms.TextBox textBoxCode2;
		/**
		 * <summary>Textbox №3 for registration code entry</summary>
		 */
		private System.Windows.Forms.TextBox textBoxCode3;
		/**
		 * <summary>Textbox №4 for registration code entry</summary>
		 */
		private System.Windows.Forms.TextBox textBoxCode4;
		/**
		 * <summary>Textbox №5 for registration code entry</summary>
		 */
		private System.Windows.Forms.TextBox textBoxCode5;

		/**
		 * <summary>Label with text information for dialog</summary>
		 */
		private System.Windows.Forms.Label label3;

		/**
		 * <summary>Constructor for Registration Dialog Form</summary>
		 *
		 * <remarks>
		 * Installs components and initializes dialog form
		 * </remarks>
		 */
		public Registration()
		{
			// InitializeComponent must run first, since it creates the text boxes that the
			// following lines clear.
			InitializeComponent();
			// Counts invalid codes entered while this dialog is open. It starts at zero for each
			// new dialog.
			regCount = 0;

			// Clear some stuff
			textBoxName.Text = "";
			textBoxCode1.Text = "";
			textBoxCode2.Text = "";
			textBoxCode3.Text = "";
			textBoxCode4.Text = "";
			textBoxCode5.Text = "";
		}	// end Registration()

		/**
		 * <summary>Event handler for OK Button Click</summary>
		 */
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// First, get the strings and call the verification routine
			string				strdata;
			string				strcode;
			Microsoft.Win32.RegistryKey		rk;
			ErrorDialog			ed;

			// See if registration succeeded.
			strdata = textBoxName.Text;
			// The code is the five boxes joined in order 1 to 5. Each box allows at most 5
			// characters, so a full code is up to 25 characters.
			strcode = textBoxCode1.Text + textBoxCode2.Text + textBoxCode3.Text + textBoxCode4.Text + textBoxCode5.Text;
			if (RegCode.Validate(strdata, strcode, Resources.ApplicationStrings.AppName + Resources.ApplicationStrings.AppMajorVersion + Resources.ApplicationStrings.AppCopyright))
			{
				// It did, write new registration value, and set demo value to false
				ServiceMonitor.demo = false;
				ServiceMonitor.regEmail = textBoxName.Text;

				// Write the registry values
				try
				{
					// Registry changes here only affect the current user's hive.
					rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\dalnerio\\ServiceMonitor", true);
					rk.OpenSubKey("Software\\dalnerio\\ServiceMonitor", true);
					rk.SetValue("RegisteredEmail", textBoxName.Text);
					// The groups are stored in reverse, so box 5 becomes RegData0 and box 1
					// becomes RegData4. Each group is parsed as hex and written as a string of its
					// decimal value, so "1F" is stored as "31" and "FFFFF" as "1048575". Five hex
					// digits always fit in an int. A group that is not valid hex throws, and the
					// catch below handles it.
					rk.SetValue("RegData0", Int32.Parse(textBoxCode5.Text, System.Globalization.NumberStyles.HexNumber), Microsoft.Win32.RegistryValueKind.String);
					rk.SetValue("RegData1", Int32.Parse(textBoxCode4.Text, System.Globalization.NumberStyles.HexNumber), Microsoft.Win32.RegistryValueKind.String);
					rk.SetValue("RegData2", Int32.Parse(textBoxCode3.Text, System.Globalization.NumberStyles.HexNumber), Microsoft.Win32.RegistryValueKind.String);
					rk.SetValue("RegData3", Int32.Parse(textBoxCode2.Text, System.Globalization.NumberStyles.HexNumber), Microsoft.Win32.RegistryValueKind.String);
					rk.SetValue("RegData4", Int32.Parse(textBoxCode1.Text, System.Globalization.NumberStyles.HexNumber), Microsoft.Win32.RegistryValueKind.String);
					rk.Close();
				}	// end try
				catch (Exception ex)
				{
					// Any failure in the write block lands here. The return leaves the dialog open
					// and skips the attempt limit, so a failed write does not count as an attempt.
					ed = new ErrorDialog(Resources.ApplicationStrings.AppName,
										 Resources.ApplicationStrings.ErrRegCantWriteReg + Resources.ApplicationStrings.ErrorDetails + ex.Message,
										Resources.ApplicationStrings.ErrorHTTP + "errregcantreadreg.html", ErrorDialog.errorDialogIcon.ERRICON_EXCLAMATION);
				    ed.ShowDialog();
					return;
				}	// end catch

				// Alert user
				ed = new ErrorDialog(Resources.ApplicationStrings.AppName,
									Resources.ApplicationStrings.InfoThankYou,
									ErrorDialog.errorDialogIcon.ERRICON_QUESTION);
		    	// The dialog is modal, so this form closes only after the user dismisses the
		    	// message.
		    	ed.ShowDialog();

				// Get rid of myself
				Close();
			}	// end if
			else
			{
				// Registration code was invalid
				regCount++;
				// Each invalid code counts toward the three-attempt limit checked below.
				ed = new ErrorDialog(Resources.ApplicationStrings.AppName,
									Resources.ApplicationStrings.ErrInvalidRegKey,
									Resources.ApplicationStrings.ErrorHTTP + "errinvalidregkey.html",
									ErrorDialog.errorDialogIcon.ERRICON_EXCLAMATION);
		    	ed.ShowDialog();
			}	// end else

            // After the third invalid code the dialog closes by itself.
            if (regCount > 2)
            {
				// Give up
                Close();
            }	// end if
		}	// end buttonOK_Click(object, EventArgs)

		/**
		 * <summary>Event handler for CANCEL button click</summary>
		 *
		 * <remarks>
		 * Closes the registration dialog
		 * </remarks>
		 */
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Close the registration dialog on cancel
			Close();
		}	// end buttonCancel_Click(object, EventArgs)

		/**
		 * <summary>Event handler for registration code text changed - number 1</summary>
		 *
		 * <remarks>
		 * Forces text to upper case, and tabs to next box if it becomes full length.
		 * </remarks>
		 */
		private void textBoxCode1_TextChanged(object sender, System.EventArgs e)
		{
			// Get current selection start
			int start;
			// Assigning Text moves the caret to the start. The saved position is restored below so
			// typing continues where it was.
			start = textBoxCode1.SelectionStart;

			// Assigning Text raises TextChanged again. That inner call finds the text already
			// upper case and makes no further change, so the handler does not loop.
			textBoxCode1.Text = textBoxCode1.Text.ToUpper();
			// 5 matches the box's MaxLength, so this length means the group is full and focus
			// moves to the next box.
			if (textBoxCode1.Text.Length == 5)
			{
				textBoxCode2.Focus();
				textBoxCode2.SelectionStart = 0;
			}	// end if

			// Restore selection start
			textBoxCode1.SelectionStart = start;
		}	// end textBoxCode1_TextChanged(object, EventArgs)

		/**
		 * <summary>Event handler for registration code text changed - number 2</summary>
		 *
		 * <remarks>
		 * Forces text to upper case, and tabs to next box if it becomes full length.
		 * </remarks>
		 */
		private void textBoxCode2_TextChanged(object sender, System.EventArgs e)
		{
			// Get current selection start
			int start;
			start = textBoxCode2.SelectionStart;

			textBoxCode2.Text = textBoxCode2.Text.ToUpper();
			// When the box is emptied, for example by backspacing its last character, focus
			// returns to the end of the previous box so deletion can continue there.
			if (textBoxCode2.Text.Length == 0)
			{
				textBoxCode1.Focus();
				textBoxCode1.SelectionStart = textBoxCode1.Text.Length;
			}	// end if
			if (textBoxCode2.Text.Length == 5)
			{
				textBoxCode3.Focus();
				textBoxCode3.SelectionStart = 0;
			}	// end if

			// Restore selection start
			textBoxCode2.SelectionStart = start;
		}	// end textBoxCode2_TextChanged(object, EventArgs)

		/**
		 * <summary>Event handler for registration code text changed - number 3</summary>
		 *
		 * <remarks>
		 * Forces text to upper case, and tabs to next box if it becomes full length.
		 * </remarks>
		 */
		private void textBoxCode3_TextChanged(object sender, System.EventArgs e)
		{
			// Get current selection start
			int start;
			start = textBoxCode3.SelectionStart;

			textBoxCode3.Text = textBoxCode3.Text.ToUpper();
			if (textBoxCode3.Text.Length == 0)
			{
				textBoxCode2.Focus();
				textBoxCode2.SelectionStart = textBoxCode2.Text.Length;
			}	// end if
			if (textBoxCode3.Text.Length == 5)
			{
				textBoxCode4.Focus();
				textBoxCode4.SelectionStart = 0;
			}	// end if

			// Restore selection start
			textBoxCode3.SelectionStart = start;
		}	// end textBoxCode3_TextChanged(object, EventArgs)

		/**
		 * <summary>Event handler for registration code text changed - number 4</summary>
		 *
		 * <remarks>
		 * Forces text to upper case, and tabs to next box if it becomes full length.
		 * </remarks>
		 */
		private void textBoxCode4_TextChanged(object sender, System.EventArgs e)
		{
			// Get current selection start
			int start;
			start = textBoxCode4.SelectionStart;

			textBoxCode4.Text = textBoxCode4.Text.ToUpper();
			if (textBoxCode4.Text.Length == 0)
			{
				textBoxCode3.Focus();
				textBoxCode3.SelectionStart = textBoxCode3.Text.Length;
			}	// end if
			if (textBoxCode4.Text.Length == 5)
			{
				textBoxCode5.Focus();
				textBoxCode5.SelectionStart = 0;
			}	// end if

			// Restore selection start
			textBoxCode4.SelectionStart = start;
		}	// end textBoxCode4_TextChanged(object, EventArgs)

		/**
		 * <summary>Event handler for registration code text changed - number 5</summary>
		 *
		 * <remarks>
		 * Forces text to upper case, and goes back to the previous box if it becomes empty.
		 * </remarks>
		 */
		private void textBoxCode5_TextChanged(object sender, System.EventArgs e)
		{
			// Get current selection start
			int start;
			start = textBoxCode5.SelectionStart;

			textBoxCode5.Text = textBoxCode5.Text.ToUpper();
			// This is the last box, so it only steps back when emptied. It has no forward jump.
			if (textBoxCode5.Text.Length == 0)
			{
				textBoxCode4.Focus();
				textBoxCode4.SelectionStart = textBoxCode4.Text.Length;
			}	// end if

			// Restore selection start
			textBoxCode5.SelectionStart = start;
		}	// end textBoxCode5_TextChanged(object, EventArgs)

		/**
		 * <summary>Clean up any resources being used.</summary>
		 *
		 * <remarks>
		 * This method is needed even if not otherwise useful, since it is overridden.
		 * </remarks>
		 */
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, the call comes from the finalizer path and managed objects
			// are not touched.
			if( disposing )
			{
			    // The designer code above never creates components, so it can be null here.
			    if(components != null)
			    {
			        components.Dispose();
			    }	// end if
			}	// end if
			base.Dispose( disposing );
		}	// end Dispose(bool)

		#region Windows Form Designer generated code
		/**
		 * <summary>Required method for Designer support - do not modify
		 * the contents of this method with the code editor.</summary>
		 */
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.textBoxCode1 = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.textBoxCode2 = new System.Windows.Forms.TextBox();
			this.textBoxCode3 = new System.Windows.Forms.TextBox();
			this.textBoxCode4 = new System.Windows.Forms.TextBox();
			this.textBoxCode5 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 74);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(125, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Registered email address";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 124);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Registration code";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(15, 90);
			this.textBoxName.MaxLength = 64;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(244, 20);
			this.textBoxName.TabIndex = 2;
			// 
			// textBoxCode1
			// 
			this.textBoxCode1.Location = new System.Drawing.Point(15, 140);
			this.textBoxCode1.MaxLength = 5;
			this.textBoxCode1.Name = "textBoxCode1";
			this.textBoxCode1.Size = new System.Drawing.Size(44, 20);
			this.textBoxCode1.TabIndex = 3;
			this.textBoxCode1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxCode1.TextChanged += new System.EventHandler(this.textBoxCode1_TextChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(103, 192);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(184, 192);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// textBoxCode2
			// 
			this.textBoxCode2.Location = new System.Drawing.Point(65, 140);
			this.textBoxCode2.MaxLength = 5;
			this.textBoxCode2.Name = "textBoxCode2";
			this.textBoxCode2.Size = new System.Drawing.Size(44, 20);
			this.textBoxCode2.TabIndex = 6;
			this.textBoxCode2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxCode2.TextChanged += new System.EventHandler(this.textBoxCode2_TextChanged);
			// 
			// textBoxCode3
			// 
			this.textBoxCode3.Location = new System.Drawing.Point(115, 140);
			this.textBoxCode3.MaxLength = 5;
			this.textBoxCode3.Name = "textBoxCode3";
			this.textBoxCode3.Size = new System.Drawing.Size(44, 20);
			this.textBoxCode3.TabIndex = 7;
			this.textBoxCode3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxCode3.TextChanged += new System.EventHandler(this.textBoxCode3_TextChanged);
			// 
			// textBoxCode4
			// 
			this.textBoxCode4.Location = new System.Drawing.Point(165, 140);
			this.textBoxCode4.MaxLength = 5;
			this.textBoxCode4.Name = "textBoxCode4";
			this.textBoxCode4.Size = new System.Drawing.Size(44, 20);
			this.textBoxCode4.TabIndex = 8;
			this.textBoxCode4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxCode4.TextChanged += new System.EventHandler(this.textBoxCode4_TextChanged);
			// 
			// textBoxCode5
			// 
			this.textBoxCode5.Location = new System.Drawing.Point(215, 140);
			this.textBoxCode5.MaxLength = 5;
			this.textBoxCode5.Name = "textBoxCode5";
			this.textBoxCode5.Size = new System.Drawing.Size(44, 20);
			this.textBoxCode5.TabIndex = 9;
			this.textBoxCode5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxCode5.TextChanged += new System.EventHandler(this.textBoxCode5_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(15, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(244, 65);
			this.label3.TabIndex = 10;
			this.label3.Text = "Please enter your registered name and registration code exactly as they were prov" +
    "ided. You can purchase a registration code from the product web site.";
			// 
			// Registration
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(271, 227);
			this.ControlBox = false;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxCode5);
			this.Controls.Add(this.textBoxCode4);
			this.Controls.Add(this.textBoxCode3);
			this.Controls.Add(this.textBoxCode2);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxCode1);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Registration";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Registration";
			this.ResumeLayout(false);
			this.PerformLayout();
		}	// end InitializeComponent()
		#endregion

	}	// end class Registration
}	// end namespace DALNERIO
