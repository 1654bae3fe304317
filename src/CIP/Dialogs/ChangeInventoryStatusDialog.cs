using System;
using System.Drawing;
using System.Windows.Forms;

namespace CIP.Dialogs
{
	/*----------------------------------------------------------------------------------------------
		ChangeInventoryStatusDialog lets the user choose the status that the selected inventory
		changes to. The statuses come from the CMPM service when the dialog loads, each shown as
		"CODE Description"; StatusValue is the chosen one, in the same form.
	----------------------------------------------------------------------------------------------	*/
	public class ChangeInventoryStatusDialog : Form
	{
		#region "Member Variables"
		private Label lStatus;
		private ComboBox cbStatus;
		private Button bOK;
		private Button bCancel;

		private string statusValue = "";
		#endregion

		/*------------------------------------------------------------------------------------------
			Constructor
		------------------------------------------------------------------------------------------ */
		public ChangeInventoryStatusDialog()
		{
			InitializeComponent();
		}

		/// <summary>The chosen status as "CODE Description"; the code is the text before the first space.</summary>
		public string StatusValue
		{
			get { return statusValue; }
			set { statusValue = value == null ? "" : value; }
		}

		private void InitializeComponent()
		{
			this.lStatus = new Label();
			this.cbStatus = new ComboBox();
			this.bOK = new Button();
			this.bCancel = new Button();
			this.SuspendLayout();
			// 
			// lStatus
			// 
			this.lStatus.Location = new Point(12, 12);
			this.lStatus.Name = "lStatus";
			this.lStatus.Size = new Size(276, 16);
			this.lStatus.TabIndex = 0;
			this.lStatus.Text = "Change the selected items to &status:";
			// 
			// cbStatus
			// 
			this.cbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbStatus.Location = new Point(12, 32);
			this.cbStatus.Name = "cbStatus";
			this.cbStatus.Size = new Size(276, 21);
			this.cbStatus.TabIndex = 1;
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
			// ChangeInventoryStatusDialog
			// 
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bCancel;
			this.ClientSize = new Size(300, 103);
			this.Controls.Add(this.lStatus);
			this.Controls.Add(this.cbStatus);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeInventoryStatusDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Change Inventory Status";
			this.Load += new EventHandler(this.ChangeInventoryStatusDialog_Load);
			this.ResumeLayout(false);
		}

		private void ChangeInventoryStatusDialog_Load(object sender, EventArgs e)
		{
			cbStatus.Items.Clear();
			Cursor.Current = Cursors.WaitCursor;
			CIP.CIPCMPM.TStatusList[] statuses;
			CIP.CIPCMPM.TResult result = MainForm.cipCMPMWebServices.CMPMGetStatusList(Globals.gLoginInfo.liCmf, out statuses);
			Cursor.Current = Cursors.Default;
			// The wrapper has already shown any error, so a failed call just leaves the list empty.
			if (result.Code == "0")
			{
				foreach (CIP.CIPCMPM.TStatusList status in statuses)
				{
					int index = cbStatus.Items.Add(status.Status.Trim() + " " + status.Description.Trim());
					if (statusValue.Length > 0 && cbStatus.Items[index].ToString() == statusValue)
						cbStatus.SelectedIndex = index;
				}
			}
			this.ActiveControl = cbStatus;
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			if (cbStatus.SelectedIndex < 0)
			{
				MessageBox.Show(this, "You must choose a status.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				cbStatus.Focus();
				return;
			}
			statusValue = cbStatus.SelectedItem.ToString();
			this.DialogResult = DialogResult.OK;
		}
	}
}
