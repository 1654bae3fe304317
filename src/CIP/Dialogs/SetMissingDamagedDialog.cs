/*
 * Each entry of PosItem.ItemsDetail becomes one row (quantity, beginning, ending, status), built
 * in array order on Load, so a row's index is also the index of its detail. MarkSelected relies on
 * that match to map the selected row back to its detail. It then writes the status and the update
 * action straight into that detail and into the row's Status cell. PosItem must be set before the
 * dialog is shown, because Load reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CIP
{
	/*----------------------------------------------------------------------------------------------
		SetMissingDamagedDialog lists the serial ranges of one PO line and lets the user mark a
		range MISSING or DAMAGED. The mark is made on PosItem's detail at once and sent with the
		next submit of the PO.
	----------------------------------------------------------------------------------------------	*/
	public class SetMissingDamagedDialog : Form
	{
		#region "Member Variables"
		private Label lPrompt;
		private ListView lvDetails;
		private ColumnHeader chQuantity;
		private ColumnHeader chBegin;
		private ColumnHeader chEnd;
		private ColumnHeader chStatus;
		private Button bMissing;
		private Button bDamaged;
		private Button bOK;

		/// <summary>
		/// The line being shown. Load only reads it; MarkSelected writes into its ItemsDetail
		/// entries.
		/// </summary>
		private CIP.CIPPOS.TCIPPOSItem posItem;
		#endregion

		/// <summary>
		/// These texts are written into DetailStatus and shown as they are in the Status column.
		/// </summary>
		private const string cMissing = "MISSING";
		private const string cDamaged = "DAMAGED";

		/*------------------------------------------------------------------------------------------
			Constructor
		------------------------------------------------------------------------------------------ */
		public SetMissingDamagedDialog()
		{
			InitializeComponent();
		}

		/// <summary>The PO line whose ranges are listed and marked.</summary>
		public CIP.CIPPOS.TCIPPOSItem PosItem
		{
			get { return posItem; }
			set { posItem = value; }
		}

		private void InitializeComponent()
		{
			this.lPrompt = new Label();
			this.lvDetails = new ListView();
			this.chQuantity = new ColumnHeader();
			this.chBegin = new ColumnHeader();
			this.chEnd = new ColumnHeader();
			this.chStatus = new ColumnHeader();
			this.bMissing = new Button();
			this.bDamaged = new Button();
			this.bOK = new Button();
			this.SuspendLayout();
			// 
			// lPrompt
			// 
			this.lPrompt.Location = new Point(12, 9);
			this.lPrompt.Name = "lPrompt";
			this.lPrompt.Size = new Size(396, 30);
			this.lPrompt.TabIndex = 0;
			this.lPrompt.Text = "Select a range, then mark it missing or damaged.";
			// 
			// chQuantity
			// 
			this.chQuantity.Text = "Qty";
			this.chQuantity.Width = 50;
			// 
			// chBegin
			// 
			this.chBegin.Text = ucZENNETOBaseControl.cBegin;
			this.chBegin.Width = 110;
			// 
			// chEnd
			// 
			this.chEnd.Text = ucZENNETOBaseControl.cEnd;
			this.chEnd.Width = 110;
			// 
			// chStatus
			// 
			this.chStatus.Text = "Status";
			this.chStatus.Width = 100;
			// 
			// lvDetails
			// 
			this.lvDetails.Columns.AddRange(new ColumnHeader[] { this.chQuantity, this.chBegin, this.chEnd, this.chStatus });
			this.lvDetails.FullRowSelect = true;
			this.lvDetails.GridLines = true;
			this.lvDetails.HideSelection = false;
			this.lvDetails.Location = new Point(12, 42);
			this.lvDetails.MultiSelect = false;
			this.lvDetails.Name = "lvDetails";
			this.lvDetails.Size = new Size(396, 180);
			this.lvDetails.TabIndex = 1;
			this.lvDetails.View = View.Details;
			// 
			// bMissing
			// 
			this.bMissing.Location = new Point(12, 234);
			this.bMissing.Name = "bMissing";
			this.bMissing.Size = new Size(90, 23);
			this.bMissing.TabIndex = 2;
			this.bMissing.Text = "&Missing";
			this.bMissing.Click += new EventHandler(this.bMissing_Click);
			// 
			// bDamaged
			// 
			this.bDamaged.Location = new Point(108, 234);
			this.bDamaged.Name = "bDamaged";
			this.bDamaged.Size = new Size(90, 23);
			this.bDamaged.TabIndex = 3;
			this.bDamaged.Text = "&Damaged";
			this.bDamaged.Click += new EventHandler(this.bDamaged_Click);
			// 
			// bOK
			// 
			this.bOK.DialogResult = DialogResult.OK;
			this.bOK.Location = new Point(333, 234);
			this.bOK.Name = "bOK";
			this.bOK.Size = new Size(75, 23);
			this.bOK.TabIndex = 4;
			this.bOK.Text = "OK";
			// 
			// SetMissingDamagedDialog
			// 
			// The marks are made on PosItem as they are chosen, so closing in any way ends with OK.
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bOK;
			this.ClientSize = new Size(420, 269);
			this.Controls.Add(this.lPrompt);
			this.Controls.Add(this.lvDetails);
			this.Controls.Add(this.bMissing);
			this.Controls.Add(this.bDamaged);
			this.Controls.Add(this.bOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetMissingDamagedDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Set Missing / Damaged";
			this.Load += new EventHandler(this.SetMissingDamagedDialog_Load);
			this.ResumeLayout(false);
		}

		private void SetMissingDamagedDialog_Load(object sender, EventArgs e)
		{
			// The rows are rebuilt from PosItem each time the form loads.
			lvDetails.Items.Clear();
			if (posItem != null)
			{
				if (posItem.Type != null && posItem.Type.Length > 0)
					lPrompt.Text = "Type " + posItem.Type + ": select a range, then mark it missing or damaged.";
				if (posItem.ItemsDetail != null)
				{
					foreach (CIP.CIPPOS.TItemDetail detail in posItem.ItemsDetail)
					{
						// A null detail still gets a row of blank cells, so every later row keeps
						// the same index as its entry in ItemsDetail.
						ListViewItem lvi = new ListViewItem(Clean(detail == null ? null : detail.ShippedQuantity));
						lvi.SubItems.Add(Clean(detail == null ? null : detail.BeginningSerial));
						lvi.SubItems.Add(Clean(detail == null ? null : detail.EndingSerial));
						lvi.SubItems.Add(Clean(detail == null ? null : detail.DetailStatus));
						lvDetails.Items.Add(lvi);
					}
				}
			}
			// Selecting the first row lets Missing or Damaged act without a click first. With no
			// rows, both buttons are disabled.
			if (lvDetails.Items.Count > 0)
			{
				lvDetails.Items[0].Selected = true;
				lvDetails.Items[0].Focused = true;
			}
			bMissing.Enabled = lvDetails.Items.Count > 0;
			bDamaged.Enabled = lvDetails.Items.Count > 0;
			this.ActiveControl = lvDetails;
		}

		private static string Clean(string value)
		{
			// For example, " 100 " becomes "100", and null becomes an empty cell.
			return value == null ? "" : value.Trim();
		}

		private void bMissing_Click(object sender, EventArgs e)
		{
			MarkSelected(cMissing);
		}

		private void bDamaged_Click(object sender, EventArgs e)
		{
			MarkSelected(cDamaged);
		}

		/// <summary>Sets the selected range's status and marks it for update.</summary>
		private void MarkSelected(string status)
		{
			// MultiSelect is off, so there is at most one selected row.
			if (lvDetails.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "You must select a range.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			int index = lvDetails.SelectedItems[0].Index;
			// The row index is the detail index because Load added one row per entry, in order. A
			// blank row from a null detail is left unmarked.
			CIP.CIPPOS.TItemDetail detail = posItem.ItemsDetail[index];
			if (detail == null)
				return;
			detail.DetailStatus = status;
			// Any earlier action is replaced, so marking the same range twice just leaves the
			// later status.
			detail.ActionGlobal = new CIP.CIPPOS.TActionGlobal { Action = ucZENNETOBaseControl.cUpdate };
			// Sub-item 3 is the Status column, so the row shows the new mark without a reload.
			lvDetails.SelectedItems[0].SubItems[3].Text = status;
			lvDetails.Focus();
		}
	}
}
