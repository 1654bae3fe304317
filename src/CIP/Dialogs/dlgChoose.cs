using System;
using System.Drawing;
using System.Windows.Forms;

namespace CIP.Dialogs
{
	/*----------------------------------------------------------------------------------------------
		dlgChoose lets the user choose one entry of a list, under a prompt. OK needs a choice,
		which Chosen then holds. The inventory location and status dialogs are built on it.
	----------------------------------------------------------------------------------------------	*/
	public class dlgChoose : Form
	{
		#region "Member Variables"
		private Label lPrompt;
		/// <summary>
		/// Protected so derived dialogs can fill the list, as Locations does.
		/// </summary>
		protected ComboBox cbChoice;
		private Button bOK;
		private Button bCancel;
		private string what;
		#endregion

		/// <summary>The chosen entry, set on OK.</summary>
		protected string Chosen;

		/*------------------------------------------------------------------------------------------
			Constructor
			prompt:	the sentence above the list.
			what:	what is chosen, for the message when nothing is.
		------------------------------------------------------------------------------------------ */
		protected dlgChoose(string prompt, string what, string title)
		{
			this.what = what;
			InitializeComponent();
			this.lPrompt.Text = prompt;
			this.Text = title;
		}

		private void InitializeComponent()
		{
			this.lPrompt = new Label();
			this.cbChoice = new ComboBox();
			this.bOK = new Button();
			this.bCancel = new Button();
			this.SuspendLayout();
			// 
			// lPrompt
			// 
			this.lPrompt.Location = new Point(12, 12);
			this.lPrompt.Name = "lPrompt";
			this.lPrompt.Size = new Size(276, 16);
			this.lPrompt.TabIndex = 0;
			// 
			// cbChoice
			// 
			this.cbChoice.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbChoice.Location = new Point(12, 32);
			this.cbChoice.Name = "cbChoice";
			this.cbChoice.Size = new Size(276, 21);
			this.cbChoice.TabIndex = 1;
			// 
			// bOK
			// 
			this.bOK.Location = new Point(132, 68);
			this.bOK.Name = "bOK";
			this.bOK.Size = new Size(75, 23);
			this.bOK.TabIndex = 2;
			this.bOK.Text = "OK";
			this.bOK.Click += new EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = DialogResult.Cancel;
			this.bCancel.Location = new Point(213, 68);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new Size(75, 23);
			this.bCancel.TabIndex = 3;
			this.bCancel.Text = "Cancel";
			// 
			// dlgChoose
			// 
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bCancel;
			this.ClientSize = new Size(300, 103);
			this.Controls.Add(this.lPrompt);
			this.Controls.Add(this.cbChoice);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			// A drop-down list admits only its own entries, so a negative index means nothing
			// chosen, including an empty list.
			if (cbChoice.SelectedIndex < 0)
			{
				MessageBox.Show(this, "You must choose a " + what + ".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				cbChoice.Focus();
				return;
			}
			// The item's text is kept rather than the item, so Chosen is always a string.
			Chosen = cbChoice.SelectedItem.ToString();
			this.DialogResult = DialogResult.OK;
		}
	}
}
