/*
 * Collects an inventory type and a serial for a lookup. The caller sets OrderTypes before showing
 * it, which fills the drop-down with each type's description in array order. OK requires a
 * selection and a non-blank serial, then stores the selected description and the trimmed serial
 * and closes with DialogResult.OK. Type and Serial stay empty until that succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CIP.Dialogs
{
	/*----------------------------------------------------------------------------------------------
		dlgSearchInventory asks which serial of which inventory type to look up. Type is the chosen
		type's description and Serial the serial typed in.
	----------------------------------------------------------------------------------------------	*/
	public class dlgSearchInventory : Form
	{
		#region "Member Variables"
		private Label lType;
		private ComboBox cbType;
		private Label lSerial;
		private TextBox tbSerial;
		private Button bOK;
		private Button bCancel;

		private CIP.CIPINV.TOrderType[] orderTypes;
		private string type = "";
		private string serial = "";
		#endregion

		/*------------------------------------------------------------------------------------------
			Constructor
		------------------------------------------------------------------------------------------ */
		public dlgSearchInventory()
		{
			InitializeComponent();
		}

		#region Properties
		/// <summary>The inventory types to choose from.</summary>
		public CIP.CIPINV.TOrderType[] OrderTypes
		{
			get { return orderTypes; }
			set
			{
				orderTypes = value;
				// Clearing first means a second assignment replaces the entries instead of
				// appending, and a null array leaves the list empty.
				cbType.Items.Clear();
				if (orderTypes != null)
				{
					foreach (CIP.CIPINV.TOrderType orderType in orderTypes)
					{
						// A null description goes in as an empty string, so each array entry still
						// gets one list item at the same index.
						cbType.Items.Add(orderType.Description == null ? "" : orderType.Description);
					}
				}
			}
		}

		/// <summary>The description of the chosen inventory type.</summary>
		public string Type
		{
			get { return type; }
		}

		/// <summary>The serial to look up.</summary>
		public string Serial
		{
			get { return serial; }
		}
		#endregion

		private void InitializeComponent()
		{
			this.lType = new Label();
			this.cbType = new ComboBox();
			this.lSerial = new Label();
			this.tbSerial = new TextBox();
			this.bOK = new Button();
			this.bCancel = new Button();
			this.SuspendLayout();
			// 
			// lType
			// 
			this.lType.Location = new Point(12, 15);
			this.lType.Name = "lType";
			this.lType.Size = new Size(60, 16);
			this.lType.TabIndex = 0;
			this.lType.Text = "&Type:";
			this.lType.TextAlign = ContentAlignment.MiddleRight;
			// 
			// cbType
			// 
			this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbType.Location = new Point(80, 12);
			this.cbType.Name = "cbType";
			this.cbType.Size = new Size(220, 21);
			this.cbType.TabIndex = 1;
			// 
			// lSerial
			// 
			this.lSerial.Location = new Point(12, 45);
			this.lSerial.Name = "lSerial";
			this.lSerial.Size = new Size(60, 16);
			this.lSerial.TabIndex = 2;
			this.lSerial.Text = "&Serial:";
			this.lSerial.TextAlign = ContentAlignment.MiddleRight;
			// 
			// tbSerial
			// 
			this.tbSerial.Location = new Point(80, 42);
			this.tbSerial.Name = "tbSerial";
			this.tbSerial.Size = new Size(220, 20);
			this.tbSerial.TabIndex = 3;
			// 
			// bOK
			// 
			this.bOK.Location = new Point(144, 80);
			this.bOK.Name = "bOK";
			this.bOK.Size = new Size(75, 23);
			this.bOK.TabIndex = 4;
			this.bOK.Text = "OK";
			this.bOK.Click += new EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = DialogResult.Cancel;
			this.bCancel.Location = new Point(225, 80);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new Size(75, 23);
			this.bCancel.TabIndex = 5;
			this.bCancel.Text = "Cancel";
			// 
			// dlgSearchInventory
			// 
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bCancel;
			this.ClientSize = new Size(314, 115);
			this.Controls.Add(this.lType);
			this.Controls.Add(this.cbType);
			this.Controls.Add(this.lSerial);
			this.Controls.Add(this.tbSerial);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgSearchInventory";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Search Inventory";
			this.ResumeLayout(false);
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			if (cbType.SelectedIndex < 0)
			{
				MessageBox.Show(this, "You must choose an inventory type.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				cbType.Focus();
				return;
			}
			// A serial of only spaces counts as empty, and the stored serial is trimmed the same
			// way.
			if (tbSerial.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "You must enter a serial number.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				tbSerial.Focus();
				return;
			}
			// Type is the displayed description text, not the TOrderType object itself.
			type = cbType.SelectedItem.ToString();
			serial = tbSerial.Text.Trim();
			this.DialogResult = DialogResult.OK;
		}
	}
}
