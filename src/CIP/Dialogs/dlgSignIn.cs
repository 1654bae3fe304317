/*
 * Collects a user ID and password, closing with OK or Cancel through the buttons' own DialogResult
 * values, with no handler checking the input. A caller may preset UserID and Password before
 * showing it, and a null set becomes an empty string. Load then chooses where typing starts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CIP.Dialogs
{
	/*----------------------------------------------------------------------------------------------
		dlgSignIn asks for the user ID and password the program signs in with. It only collects
		them: the caller checks them with the sign-in service and shows it again on a failure.
	----------------------------------------------------------------------------------------------	*/
	public class dlgSignIn : Form
	{
		#region "Member Variables"
		private Label lUserID;
		private TextBox tbUserID;
		private Label lPassword;
		private TextBox tbPassword;
		private Button bOK;
		private Button bCancel;
		#endregion

		/*------------------------------------------------------------------------------------------
			Constructor
		------------------------------------------------------------------------------------------ */
		public dlgSignIn()
		{
			InitializeComponent();
		}

		#region Properties
		/// <summary>The user ID typed in, without surrounding spaces.</summary>
		public string UserID
		{
			// Only the user ID is trimmed; the password keeps any spaces typed in it.
			get { return tbUserID.Text.Trim(); }
			set { tbUserID.Text = value == null ? "" : value; }
		}

		/// <summary>The password typed in, exactly as typed.</summary>
		public string Password
		{
			get { return tbPassword.Text; }
			set { tbPassword.Text = value == null ? "" : value; }
		}
		#endregion

		private void InitializeComponent()
		{
			this.lUserID = new Label();
			this.tbUserID = new TextBox();
			this.lPassword = new Label();
			this.tbPassword = new TextBox();
			this.bOK = new Button();
			this.bCancel = new Button();
			this.SuspendLayout();
			// 
			// lUserID
			// 
			this.lUserID.Location = new Point(12, 15);
			this.lUserID.Name = "lUserID";
			this.lUserID.Size = new Size(70, 16);
			this.lUserID.TabIndex = 0;
			this.lUserID.Text = "&User ID:";
			this.lUserID.TextAlign = ContentAlignment.MiddleRight;
			// 
			// tbUserID
			// 
			this.tbUserID.Location = new Point(90, 12);
			this.tbUserID.Name = "tbUserID";
			this.tbUserID.Size = new Size(170, 20);
			this.tbUserID.TabIndex = 1;
			// 
			// lPassword
			// 
			this.lPassword.Location = new Point(12, 45);
			this.lPassword.Name = "lPassword";
			this.lPassword.Size = new Size(70, 16);
			this.lPassword.TabIndex = 2;
			this.lPassword.Text = "&Password:";
			this.lPassword.TextAlign = ContentAlignment.MiddleRight;
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new Point(90, 42);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new Size(170, 20);
			this.tbPassword.TabIndex = 3;
			// 
			// bOK
			// 
			this.bOK.DialogResult = DialogResult.OK;
			this.bOK.Location = new Point(104, 80);
			this.bOK.Name = "bOK";
			this.bOK.Size = new Size(75, 23);
			this.bOK.TabIndex = 4;
			this.bOK.Text = "OK";
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = DialogResult.Cancel;
			this.bCancel.Location = new Point(185, 80);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new Size(75, 23);
			this.bCancel.TabIndex = 5;
			this.bCancel.Text = "Cancel";
			// 
			// dlgSignIn
			// 
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bCancel;
			this.ClientSize = new Size(274, 115);
			this.Controls.Add(this.lUserID);
			this.Controls.Add(this.tbUserID);
			this.Controls.Add(this.lPassword);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgSignIn";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "CIP - Sign In";
			this.Load += new EventHandler(this.dlgSignIn_Load);
			this.ResumeLayout(false);
		}

		private void dlgSignIn_Load(object sender, EventArgs e)
		{
			// A user ID given before showing (a retry) leaves only the password to type.
			if (tbUserID.Text.Length > 0)
			{
				this.ActiveControl = tbPassword;
				// SelectAll lets the new password overwrite any text left in the box.
				tbPassword.SelectAll();
			}
			else
			{
				// With no user ID given, typing starts in the user ID box.
				this.ActiveControl = tbUserID;
			}
		}
	}
}
