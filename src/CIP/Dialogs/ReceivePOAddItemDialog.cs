using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace CIP
{
	/*----------------------------------------------------------------------------------------------
		ReceivePOAddItemDialog asks for one serial range of a PO line: its type, quantity and
		beginning and ending serials. The screens fill ItemInfo before showing it and read it back
		after OK.
	----------------------------------------------------------------------------------------------	*/
	public class ReceivePOAddItemDialog : Form
	{
		/// <summary>
		/// The range being added or edited. type is the inventory type code (TOrderType.Type). min
		/// and max, when both are given, bound the quantity.
		/// </summary>
		public class ItemInformation
		{
			public string min;
			public string max;
			public string type;
			public string quantity;
			public string begin;
			public string end;
		}

		#region "Member Variables"
		private Label lType;
		private ComboBox cbType;
		private Label lQuantity;
		private TextBox tbQuantity;
		private Label lRange;
		private Label lBegin;
		private TextBox tbBegin;
		private Label lEnd;
		private TextBox tbEnd;
		private Button bOK;
		private Button bCancel;

		private bool editMode;
		private bool addLineMode;
		private string formName;
		private CIP.CIPINV.TOrderType[] orderTypes;
		private ItemInformation itemInfo;
		#endregion

		/*------------------------------------------------------------------------------------------
			Constructor
			edit:		an existing range is edited; its type cannot be changed.
			addLine:	a new line item is added to the PO, so any type may be chosen.
		------------------------------------------------------------------------------------------ */
		public ReceivePOAddItemDialog(bool edit, bool addLine)
		{
			editMode = edit;
			addLineMode = addLine;
			InitializeComponent();
			if (editMode)
				formName = "Edit Item";
			else if (addLineMode)
				formName = "Add Line Item";
			else
				formName = "Add Item";
			this.Text = formName;
		}

		#region Properties
		/// <summary>The inventory types offered in the Type list.</summary>
		public CIP.CIPINV.TOrderType[] OrderTypes
		{
			get { return orderTypes; }
			set { orderTypes = value; }
		}

		/// <summary>The window title.</summary>
		public string FormName
		{
			get { return formName; }
			set
			{
				formName = value;
				if (value != null && value.Length > 0)
					this.Text = value;
			}
		}

		/// <summary>The range shown when the dialog opens, and the one handed back on OK.</summary>
		public ItemInformation ItemInfo
		{
			get { return itemInfo; }
			set { itemInfo = value; }
		}
		#endregion

		private void InitializeComponent()
		{
			this.lType = new Label();
			this.cbType = new ComboBox();
			this.lQuantity = new Label();
			this.tbQuantity = new TextBox();
			this.lRange = new Label();
			this.lBegin = new Label();
			this.tbBegin = new TextBox();
			this.lEnd = new Label();
			this.tbEnd = new TextBox();
			this.bOK = new Button();
			this.bCancel = new Button();
			this.SuspendLayout();
			// 
			// lType
			// 
			this.lType.Location = new Point(12, 15);
			this.lType.Name = "lType";
			this.lType.Size = new Size(80, 16);
			this.lType.Text = "&Type:";
			this.lType.TextAlign = ContentAlignment.MiddleRight;
			this.lType.TabIndex = 0;
			// 
			// cbType
			// 
			this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbType.Location = new Point(100, 12);
			this.cbType.Name = "cbType";
			this.cbType.Size = new Size(220, 21);
			this.cbType.TabIndex = 1;
			// 
			// lQuantity
			// 
			this.lQuantity.Location = new Point(12, 45);
			this.lQuantity.Name = "lQuantity";
			this.lQuantity.Size = new Size(80, 16);
			this.lQuantity.Text = "&Quantity:";
			this.lQuantity.TextAlign = ContentAlignment.MiddleRight;
			this.lQuantity.TabIndex = 2;
			// 
			// tbQuantity
			// 
			this.tbQuantity.Location = new Point(100, 42);
			this.tbQuantity.Name = "tbQuantity";
			this.tbQuantity.Size = new Size(80, 20);
			this.tbQuantity.TabIndex = 3;
			// 
			// lRange
			// 
			this.lRange.Location = new Point(186, 45);
			this.lRange.Name = "lRange";
			this.lRange.Size = new Size(134, 16);
			this.lRange.TextAlign = ContentAlignment.MiddleLeft;
			this.lRange.TabIndex = 4;
			// 
			// lBegin
			// 
			this.lBegin.Location = new Point(12, 75);
			this.lBegin.Name = "lBegin";
			this.lBegin.Size = new Size(80, 16);
			this.lBegin.Text = "&Beginning:";
			this.lBegin.TextAlign = ContentAlignment.MiddleRight;
			this.lBegin.TabIndex = 5;
			// 
			// tbBegin
			// 
			this.tbBegin.Location = new Point(100, 72);
			this.tbBegin.Name = "tbBegin";
			this.tbBegin.Size = new Size(220, 20);
			this.tbBegin.TabIndex = 6;
			// 
			// lEnd
			// 
			this.lEnd.Location = new Point(12, 105);
			this.lEnd.Name = "lEnd";
			this.lEnd.Size = new Size(80, 16);
			this.lEnd.Text = "&Ending:";
			this.lEnd.TextAlign = ContentAlignment.MiddleRight;
			this.lEnd.TabIndex = 7;
			// 
			// tbEnd
			// 
			this.tbEnd.Location = new Point(100, 102);
			this.tbEnd.Name = "tbEnd";
			this.tbEnd.Size = new Size(220, 20);
			this.tbEnd.TabIndex = 8;
			// 
			// bOK
			// 
			this.bOK.Location = new Point(164, 140);
			this.bOK.Name = "bOK";
			this.bOK.Size = new Size(75, 23);
			this.bOK.TabIndex = 9;
			this.bOK.Text = "OK";
			this.bOK.Click += new EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = DialogResult.Cancel;
			this.bCancel.Location = new Point(245, 140);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new Size(75, 23);
			this.bCancel.TabIndex = 10;
			this.bCancel.Text = "Cancel";
			// 
			// ReceivePOAddItemDialog
			// 
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bCancel;
			this.ClientSize = new Size(334, 177);
			this.Controls.Add(this.lType);
			this.Controls.Add(this.cbType);
			this.Controls.Add(this.lQuantity);
			this.Controls.Add(this.tbQuantity);
			this.Controls.Add(this.lRange);
			this.Controls.Add(this.lBegin);
			this.Controls.Add(this.tbBegin);
			this.Controls.Add(this.lEnd);
			this.Controls.Add(this.tbEnd);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReceivePOAddItemDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.ReceivePOAddItemDialog_Load);
			this.ResumeLayout(false);
		}

		private void ReceivePOAddItemDialog_Load(object sender, EventArgs e)
		{
			// Without a given range the dialog starts from an empty one, so later reads of its
			// fields need no null check.
			if (itemInfo == null)
				itemInfo = new ItemInformation();

			// fill the type list and select the given type
			cbType.Items.Clear();
			// Stays -1, leaving the list unselected, when no type was given or it is not among
			// orderTypes.
			int selected = -1;
			if (orderTypes != null)
			{
				foreach (CIP.CIPINV.TOrderType orderType in orderTypes)
				{
					// Every type is added in array order, so a list index is also an orderTypes
					// index. bOK_Click relies on this to map the selection back.
					int index = cbType.Items.Add(orderType.Description);
					if (selected == -1 && itemInfo.type != null && orderType.Type == itemInfo.type)
						selected = index;
				}
			}
			cbType.SelectedIndex = selected;
			// Only a new line item may take any type. An edited range, or a range added to a
			// chosen line (whose screen keeps that line's type), keeps the type it was opened with;
			// without a known type to keep, one must be chosen.
			cbType.Enabled = !editMode && (addLineMode || selected == -1);

			tbQuantity.Text = itemInfo.quantity;
			tbBegin.Text = itemInfo.begin;
			tbEnd.Text = itemInfo.end;
			// Limits show trimmed, e.g. " 1" and "50 " appear as "(1 - 50)".
			if (HasLimits())
				lRange.Text = "(" + itemInfo.min.Trim() + " - " + itemInfo.max.Trim() + ")";

			// The list takes focus only when a type still has to be chosen.
			if (cbType.Enabled && selected == -1)
				this.ActiveControl = cbType;
			else
				this.ActiveControl = tbQuantity;
		}

		/// <summary>True when both min and max are given.</summary>
		private bool HasLimits()
		{
			// Blank or all-space limits count as absent, so a range is enforced only when both are
			// present.
			return itemInfo.min != null && itemInfo.min.Trim().Length > 0 &&
				itemInfo.max != null && itemInfo.max.Trim().Length > 0;
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			// the type
			string typeCode = itemInfo.type;
			// With the list disabled the range keeps the type it was opened with.
			if (cbType.Enabled)
			{
				// The length check keeps a changed OrderTypes from indexing past the array.
				if (cbType.SelectedIndex < 0 || orderTypes == null || cbType.SelectedIndex >= orderTypes.Length)
				{
					MessageBox.Show(this, "You must choose a type.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					cbType.Focus();
					return;
				}
				typeCode = orderTypes[cbType.SelectedIndex].Type;
			}

			// the quantity: a whole number, within min..max when they are given
			string quantityText = tbQuantity.Text.Trim();
			int quantity;
			// NumberStyles.None takes digits only, so "-5", "+5" and "1,000" are refused. Values
			// above int.MaxValue fail too.
			if (!int.TryParse(quantityText, NumberStyles.None, CultureInfo.InvariantCulture, out quantity))
			{
				MessageBox.Show(this, "The quantity must be a whole number.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				tbQuantity.Focus();
				tbQuantity.SelectAll();
				return;
			}
			if (HasLimits())
			{
				int min;
				int max;
				// Bounds are inclusive: with 1 and 50, both 1 and 50 pass. If either limit fails
				// to parse, no bound is checked.
				if (int.TryParse(itemInfo.min.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out min) &&
					int.TryParse(itemInfo.max.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out max) &&
					(quantity < min || quantity > max))
				{
					MessageBox.Show(this, "The quantity must be from " + min + " to " + max + ".", this.Text,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					tbQuantity.Focus();
					tbQuantity.SelectAll();
					return;
				}
			}

			itemInfo.type = typeCode;
			// Written back in plain form, so "007" is kept as "7".
			itemInfo.quantity = quantity.ToString(CultureInfo.InvariantCulture);
			itemInfo.begin = tbBegin.Text.Trim();
			itemInfo.end = tbEnd.Text.Trim();
			// Setting DialogResult closes the dialog; the early returns above leave it open.
			this.DialogResult = DialogResult.OK;
		}
	}
}
