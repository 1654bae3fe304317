/*
 * A read-only list of rows that the caller fills through AddItem. Enter and Escape both close it
 * with OK, because that button is the form's accept and cancel button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CIP.Dialogs
{
	/*----------------------------------------------------------------------------------------------
		dlgInvalidStatus lists the serials of a PO that cannot be shipped because of their
		inventory status. The caller adds one row per serial with AddItem, then shows it.
	----------------------------------------------------------------------------------------------	*/
	public class dlgInvalidStatus : Form
	{
		#region "Member Variables"
		private Label lMessage;
		private ListView lvItems;
		private ColumnHeader chDescription;
		private ColumnHeader chSerial;
		private ColumnHeader chStatus;
		private Button bOK;
		#endregion

		/*------------------------------------------------------------------------------------------
			Constructor
		------------------------------------------------------------------------------------------ */
		public dlgInvalidStatus()
		{
			InitializeComponent();
		}

		/// <summary>Adds a row: the item's type description, its serial and its status.</summary>
		public void AddItem(string description, string serial, string status)
		{
			// A null argument becomes an empty cell, so every row has all three cells in column
			// order: description, serial, status.
			ListViewItem lvi = new ListViewItem(description == null ? "" : description);
			lvi.SubItems.Add(serial == null ? "" : serial);
			lvi.SubItems.Add(status == null ? "" : status);
			lvItems.Items.Add(lvi);
		}

		private void InitializeComponent()
		{
			this.lMessage = new Label();
			this.lvItems = new ListView();
			this.chDescription = new ColumnHeader();
			this.chSerial = new ColumnHeader();
			this.chStatus = new ColumnHeader();
			this.bOK = new Button();
			this.SuspendLayout();
			// 
			// lMessage
			// 
			this.lMessage.Location = new Point(12, 9);
			this.lMessage.Name = "lMessage";
			this.lMessage.Size = new Size(436, 30);
			this.lMessage.TabIndex = 0;
			this.lMessage.Text = "The following items cannot be shipped in their current status. " +
				"Correct their status or remove them from the order, then complete the PO again.";
			// 
			// chDescription
			// 
			this.chDescription.Text = "Description";
			this.chDescription.Width = 170;
			// 
			// chSerial
			// 
			this.chSerial.Text = "Serial";
			this.chSerial.Width = 110;
			// 
			// chStatus
			// 
			this.chStatus.Text = "Status";
			this.chStatus.Width = 130;
			// 
			// lvItems
			// 
			this.lvItems.Columns.AddRange(new ColumnHeader[] { this.chDescription, this.chSerial, this.chStatus });
			this.lvItems.FullRowSelect = true;
			this.lvItems.GridLines = true;
			this.lvItems.HideSelection = false;
			this.lvItems.Location = new Point(12, 45);
			this.lvItems.Name = "lvItems";
			this.lvItems.Size = new Size(436, 200);
			this.lvItems.TabIndex = 1;
			this.lvItems.View = View.Details;
			// 
			// bOK
			// 
			this.bOK.DialogResult = DialogResult.OK;
			this.bOK.Location = new Point(373, 257);
			this.bOK.Name = "bOK";
			this.bOK.Size = new Size(75, 23);
			this.bOK.TabIndex = 2;
			this.bOK.Text = "OK";
			// 
			// dlgInvalidStatus
			// 
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bOK;
			this.ClientSize = new Size(460, 292);
			this.Controls.Add(this.lMessage);
			this.Controls.Add(this.lvItems);
			this.Controls.Add(this.bOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgInvalidStatus";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Complete PO - Invalid Status";
			this.ResumeLayout(false);
		}
	}
}
