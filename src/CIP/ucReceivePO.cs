/*
 * Shows one purchase order fetched from the CIP POS web service and lets a warehouse user record
 * received items against it before posting the order back. The order is held in the po field.
 * lvPOList shows one row per order item in the same order as po.CIPPOSItems, and lvDetailList
 * shows the selected item's details in the same order as its ItemsDetail array, so list row
 * indexes are used directly as array indexes throughout. Load fetches the order through GetPO, and
 * the Receive Item and Edit Item handlers change both the lists and po in place. Update PO builds
 * a fresh order from them with CreateNewPO, sends it, and reloads on success.
 */
namespace CIP
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using DataDynamics.SharpUI.Input;

	public class ucReceivePO : ucZENNETOBaseControl
	{
		private System.ComponentModel.Container components;
		private DataDynamics.SharpUI.Input.UiButton bSetMissing;
		private DataDynamics.SharpUI.Input.UiButton bSubmit;
		private DataDynamics.SharpUI.Input.UiButton bAddItem;
		private System.Windows.Forms.ListView lvDetailList;
		private DataDynamics.SharpUI.Input.UiTextBox tbChangeDate;
		private DataDynamics.SharpUI.Input.UiTextBox tbStatus;
		private DataDynamics.SharpUI.Input.UiTextBox tbOrderDate;
		private DataDynamics.SharpUI.Input.UiTextBox tbPONumber;
		private DataDynamics.SharpUI.Input.UiTextBox tbName;
		private DataDynamics.SharpUI.Input.UiTextBox tbCMF;
		private DataDynamics.SharpUI.Input.UiLabel lChangeDate;
		private DataDynamics.SharpUI.Input.UiLabel lStatus;
		private DataDynamics.SharpUI.Input.UiLabel lOrderDate;
		private DataDynamics.SharpUI.Input.UiLabel lPONum;
		private DataDynamics.SharpUI.Input.UiLabel lName;
		private DataDynamics.SharpUI.Input.UiLabel lCMF;
		private System.Windows.Forms.ListView lvPOList;
		/// <summary>
		/// Order number passed to the service by GetPO; only the constructor that takes a number
		/// sets it, so it stays null otherwise.
		/// </summary>
		private string poNumber;
		/// <summary>
		/// Working copy of the order, replaced wholesale by each GetPO call and edited in place by
		/// the click handlers until CreateNewPO reads it.
		/// </summary>
		private CIP.CIPPOS.TPurchaseOrder po = new CIP.CIPPOS.TPurchaseOrder();
		private DataDynamics.SharpUI.Input.UiButton bEditItem;

		public ucReceivePO()
		{
			InitializeComponent();		
		}

		public ucReceivePO(string poNum)
		{
			InitializeComponent();				
			this.poNumber = poNum;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout. bSetMissing starts disabled and hidden, so its handler cannot be
		/// reached through the UI as laid out. Both lists have MultiSelect off, so SelectedItems[0]
		/// is the only selection.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucReceivePO));
			this.bSetMissing = new DataDynamics.SharpUI.Input.UiButton();
			this.bSubmit = new DataDynamics.SharpUI.Input.UiButton();
			this.bAddItem = new DataDynamics.SharpUI.Input.UiButton();
			this.lvDetailList = new System.Windows.Forms.ListView();
			this.tbChangeDate = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbStatus = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbOrderDate = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbPONumber = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbName = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbCMF = new DataDynamics.SharpUI.Input.UiTextBox();
			this.lChangeDate = new DataDynamics.SharpUI.Input.UiLabel();
			this.lStatus = new DataDynamics.SharpUI.Input.UiLabel();
			this.lOrderDate = new DataDynamics.SharpUI.Input.UiLabel();
			this.lPONum = new DataDynamics.SharpUI.Input.UiLabel();
			this.lName = new DataDynamics.SharpUI.Input.UiLabel();
			this.lCMF = new DataDynamics.SharpUI.Input.UiLabel();
			this.lvPOList = new System.Windows.Forms.ListView();
			this.bEditItem = new DataDynamics.SharpUI.Input.UiButton();
			((System.ComponentModel.ISupportInitialize)(this.bSetMissing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bSubmit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bAddItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbChangeDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbOrderDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbPONumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCMF)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lChangeDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lOrderDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lPONum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lCMF)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bEditItem)).BeginInit();
			this.SuspendLayout();
			// 
			// bSetMissing
			// 
			this.bSetMissing.Enabled = false;
			this.bSetMissing.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleCenter;
			this.bSetMissing.Location = new System.Drawing.Point(99, 480);
			this.bSetMissing.Name = "bSetMissing";
			this.bSetMissing.Size = new System.Drawing.Size(128, 24);
			this.bSetMissing.TabIndex = 10;
			this.bSetMissing.Text = "Set Missing/Damaged";
			this.bSetMissing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bSetMissing.Visible = false;
			this.bSetMissing.Click += new System.EventHandler(this.bSetMissing_Click);
			// 
			// bSubmit
			// 
			this.bSubmit.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleCenter;
			this.bSubmit.Location = new System.Drawing.Point(600, 480);
			this.bSubmit.Name = "bSubmit";
			this.bSubmit.Size = new System.Drawing.Size(80, 24);
			this.bSubmit.TabIndex = 12;
			this.bSubmit.Text = "Update PO";
			this.bSubmit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bSubmit.Click += new System.EventHandler(this.bSubmit_Click);
			// 
			// bAddItem
			// 
			this.bAddItem.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleCenter;
			this.bAddItem.Location = new System.Drawing.Point(8, 480);
			this.bAddItem.Name = "bAddItem";
			this.bAddItem.Size = new System.Drawing.Size(88, 24);
			this.bAddItem.TabIndex = 9;
			this.bAddItem.Text = "Receive Item";
			this.bAddItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bAddItem.Click += new System.EventHandler(this.bAddItem_Click);
			// 
			// lvDetailList
			// 
			this.lvDetailList.FullRowSelect = true;
			this.lvDetailList.GridLines = true;
			this.lvDetailList.HideSelection = false;
			this.lvDetailList.Location = new System.Drawing.Point(400, 112);
			this.lvDetailList.MultiSelect = false;
			this.lvDetailList.Name = "lvDetailList";
			this.lvDetailList.Size = new System.Drawing.Size(280, 360);
			this.lvDetailList.TabIndex = 8;
			this.lvDetailList.UseCompatibleStateImageBehavior = false;
			this.lvDetailList.View = System.Windows.Forms.View.Details;
			// 
			// tbChangeDate
			// 
			this.tbChangeDate.Location = new System.Drawing.Point(528, 80);
			this.tbChangeDate.Name = "tbChangeDate";
			this.tbChangeDate.ReadOnly = true;
			this.tbChangeDate.Size = new System.Drawing.Size(152, 20);
			this.tbChangeDate.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbChangeDate.Styles")));
			this.tbChangeDate.TabIndex = 6;
			// 
			// tbStatus
			// 
			this.tbStatus.Location = new System.Drawing.Point(528, 56);
			this.tbStatus.Name = "tbStatus";
			this.tbStatus.ReadOnly = true;
			this.tbStatus.Size = new System.Drawing.Size(152, 20);
			this.tbStatus.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbStatus.Styles")));
			this.tbStatus.TabIndex = 3;
			// 
			// tbOrderDate
			// 
			this.tbOrderDate.Location = new System.Drawing.Point(296, 80);
			this.tbOrderDate.Name = "tbOrderDate";
			this.tbOrderDate.ReadOnly = true;
			this.tbOrderDate.Size = new System.Drawing.Size(136, 20);
			this.tbOrderDate.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbOrderDate.Styles")));
			this.tbOrderDate.TabIndex = 5;
			// 
			// tbPONumber
			// 
			this.tbPONumber.Location = new System.Drawing.Point(296, 56);
			this.tbPONumber.Name = "tbPONumber";
			this.tbPONumber.ReadOnly = true;
			this.tbPONumber.Size = new System.Drawing.Size(136, 20);
			this.tbPONumber.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbPONumber.Styles")));
			this.tbPONumber.TabIndex = 2;
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(56, 80);
			this.tbName.Name = "tbName";
			this.tbName.ReadOnly = true;
			this.tbName.Size = new System.Drawing.Size(152, 20);
			this.tbName.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbName.Styles")));
			this.tbName.TabIndex = 4;
			// 
			// tbCMF
			// 
			this.tbCMF.Location = new System.Drawing.Point(56, 56);
			this.tbCMF.Name = "tbCMF";
			this.tbCMF.ReadOnly = true;
			this.tbCMF.Size = new System.Drawing.Size(104, 20);
			this.tbCMF.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbCMF.Styles")));
			this.tbCMF.TabIndex = 1;
			// 
			// lChangeDate
			// 
			this.lChangeDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lChangeDate.Location = new System.Drawing.Point(440, 80);
			this.lChangeDate.Name = "lChangeDate";
			this.lChangeDate.Size = new System.Drawing.Size(80, 16);
			this.lChangeDate.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lChangeDate.Styles")));
			this.lChangeDate.TabIndex = 109;
			this.lChangeDate.Text = "Change Date";
			this.lChangeDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lStatus
			// 
			this.lStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lStatus.Location = new System.Drawing.Point(448, 56);
			this.lStatus.Name = "lStatus";
			this.lStatus.Size = new System.Drawing.Size(72, 16);
			this.lStatus.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lStatus.Styles")));
			this.lStatus.TabIndex = 108;
			this.lStatus.Text = "Status";
			this.lStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lOrderDate
			// 
			this.lOrderDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lOrderDate.Location = new System.Drawing.Point(224, 80);
			this.lOrderDate.Name = "lOrderDate";
			this.lOrderDate.Size = new System.Drawing.Size(64, 16);
			this.lOrderDate.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lOrderDate.Styles")));
			this.lOrderDate.TabIndex = 104;
			this.lOrderDate.Text = "Order Date";
			this.lOrderDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lPONum
			// 
			this.lPONum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lPONum.Location = new System.Drawing.Point(216, 56);
			this.lPONum.Name = "lPONum";
			this.lPONum.Size = new System.Drawing.Size(72, 16);
			this.lPONum.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lPONum.Styles")));
			this.lPONum.TabIndex = 103;
			this.lPONum.Text = "PO Number";
			this.lPONum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lName
			// 
			this.lName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lName.Location = new System.Drawing.Point(8, 80);
			this.lName.Name = "lName";
			this.lName.Size = new System.Drawing.Size(40, 16);
			this.lName.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lName.Styles")));
			this.lName.TabIndex = 99;
			this.lName.Text = "Name";
			this.lName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lCMF
			// 
			this.lCMF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lCMF.Location = new System.Drawing.Point(8, 56);
			this.lCMF.Name = "lCMF";
			this.lCMF.Size = new System.Drawing.Size(40, 16);
			this.lCMF.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lCMF.Styles")));
			this.lCMF.TabIndex = 98;
			this.lCMF.Text = "CMF";
			this.lCMF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lvPOList
			// 
			this.lvPOList.FullRowSelect = true;
			this.lvPOList.GridLines = true;
			this.lvPOList.HideSelection = false;
			this.lvPOList.Location = new System.Drawing.Point(8, 112);
			this.lvPOList.MultiSelect = false;
			this.lvPOList.Name = "lvPOList";
			this.lvPOList.Size = new System.Drawing.Size(384, 360);
			this.lvPOList.TabIndex = 7;
			this.lvPOList.UseCompatibleStateImageBehavior = false;
			this.lvPOList.View = System.Windows.Forms.View.Details;
			this.lvPOList.SelectedIndexChanged += new System.EventHandler(this.lvPOList_SelectedIndexChanged);
			// 
			// bEditItem
			// 
			this.bEditItem.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleCenter;
			this.bEditItem.Location = new System.Drawing.Point(522, 480);
			this.bEditItem.Name = "bEditItem";
			this.bEditItem.Size = new System.Drawing.Size(72, 24);
			this.bEditItem.TabIndex = 11;
			this.bEditItem.Text = "Edit Item";
			this.bEditItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bEditItem.Click += new System.EventHandler(this.bEditItem_Click);
			// 
			// ucReceivePO
			// 
			this.Controls.Add(this.bEditItem);
			this.Controls.Add(this.bSetMissing);
			this.Controls.Add(this.bSubmit);
			this.Controls.Add(this.bAddItem);
			this.Controls.Add(this.lvDetailList);
			this.Controls.Add(this.tbChangeDate);
			this.Controls.Add(this.tbStatus);
			this.Controls.Add(this.tbOrderDate);
			this.Controls.Add(this.tbPONumber);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.tbCMF);
			this.Controls.Add(this.lChangeDate);
			this.Controls.Add(this.lStatus);
			this.Controls.Add(this.lOrderDate);
			this.Controls.Add(this.lPONum);
			this.Controls.Add(this.lName);
			this.Controls.Add(this.lCMF);
			this.Controls.Add(this.lvPOList);
			this.Name = "ucReceivePO";
			this.Load += new System.EventHandler(this.ucReceivePO_Load);
			this.Controls.SetChildIndex(this.lvPOList, 0);
			this.Controls.SetChildIndex(this.lCMF, 0);
			this.Controls.SetChildIndex(this.lName, 0);
			this.Controls.SetChildIndex(this.lPONum, 0);
			this.Controls.SetChildIndex(this.lOrderDate, 0);
			this.Controls.SetChildIndex(this.lStatus, 0);
			this.Controls.SetChildIndex(this.lChangeDate, 0);
			this.Controls.SetChildIndex(this.tbCMF, 0);
			this.Controls.SetChildIndex(this.tbName, 0);
			this.Controls.SetChildIndex(this.tbPONumber, 0);
			this.Controls.SetChildIndex(this.tbOrderDate, 0);
			this.Controls.SetChildIndex(this.tbStatus, 0);
			this.Controls.SetChildIndex(this.tbChangeDate, 0);
			this.Controls.SetChildIndex(this.lvDetailList, 0);
			this.Controls.SetChildIndex(this.bAddItem, 0);
			this.Controls.SetChildIndex(this.bSubmit, 0);
			this.Controls.SetChildIndex(this.bSetMissing, 0);
			this.Controls.SetChildIndex(this.bEditItem, 0);
			((System.ComponentModel.ISupportInitialize)(this.bSetMissing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bSubmit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bAddItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbChangeDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbOrderDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbPONumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCMF)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lChangeDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lOrderDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lPONum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lCMF)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bEditItem)).EndInit();
			this.ResumeLayout(false);

		}

		private void ucReceivePO_Load(object sender, System.EventArgs e)
		{
			// Skips all loading and service calls while the application is shutting down.
			if( !MainForm.appShutdown )
			{
				Cursor.Current = Cursors.WaitCursor;
				
				lTitle.Text = "Receive PO";

				GetInvOrderTypes();
				
				GetPO();				

				//Select and show the first batch
				if( lvPOList.Items.Count != 0 )
					lvPOList.Items[0].Selected = true;

				// Roles other than WAREHOUSE cannot receive or edit details, but Update PO stays
				// visible.
				if( Globals.gLoginInfo.liRole != "WAREHOUSE" )
				{
					bAddItem.Visible = false;
					bEditItem.Visible = false;
				}
			
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Adds a received detail to the selected order item after confirmation and a dialog, then
		/// raises that item's totals. The change stays local until Update PO is pressed.
		/// </summary>
		private void bAddItem_Click(object sender, System.EventArgs e)
		{
			if( lvPOList.SelectedItems.Count == 0 )
			{
				MessageBox.Show("You must select a batch before you can add detail.", "Receive PO - Add Item", MessageBoxButtons.OK);
				return; 
			}

			StringBuilder tempMessage = new StringBuilder();

			tempMessage.Append("You are about to add an item to '");
			// Column 0 holds the type description that GetPO displayed, so the confirmation names
			// the item type.
			tempMessage.Append(lvPOList.SelectedItems[0].SubItems[0].Text);
			tempMessage.Append("'. Press Yes if this is what you intended."); 

			DialogResult result = DialogResult.No;
			
			result =  MessageBox.Show(tempMessage.ToString(), "Receive PO - Add Item", MessageBoxButtons.YesNo);
			
			if( result == DialogResult.Yes )
			{
				ReceivePOAddItemDialog dlg = new ReceivePOAddItemDialog(false,false);
				ReceivePOAddItemDialog.ItemInformation info = new ReceivePOAddItemDialog.ItemInformation();
				dlg.OrderTypes = orderTypes;
				info.min = "10";
				info.max = "100";
				info.type = GetInventoryType(lvPOList.SelectedItems[0].SubItems[0].Text);
				dlg.ItemInfo = info;
				dlg.ShowDialog();
		
				if( dlg.DialogResult == DialogResult.OK)
				{
					// The new row is appended at the end of the detail list, just as the new
					// detail is appended at the end of the array below, which keeps indexes
					// aligned for Edit Item.
					ListViewItem lvItem = new ListViewItem(dlg.ItemInfo.quantity);
					lvItem.SubItems.Add(dlg.ItemInfo.begin);
					lvItem.SubItems.Add(dlg.ItemInfo.end);
					// The current time goes through the CIP date format and back, so it displays
					// like dates loaded from the service.
					lvItem.SubItems.Add(CreateDateFromCIP(CreateCIPDate(DateTime.Now)));

					lvDetailList.Items.Add(lvItem);
					lvDetailList.Items[lvDetailList.Items.Count - 1].Selected = true;

					//Make new detail item
					CIPPOS.TItemDetail item = new CIP.CIPPOS.TItemDetail();
					item.ShippedQuantity = dlg.ItemInfo.quantity;
					item.BeginningSerial = dlg.ItemInfo.begin;
					item.EndingSerial = dlg.ItemInfo.end;
					item.ChangeDate = CreateCIPDate(DateTime.Now);
					CIPPOS.TActionGlobal globalAction = new CIP.CIPPOS.TActionGlobal();
					// Insert marks the detail as new for the service. Its RECEIVED status keeps
					// CreateNewPO's SHIPPED pass from adding its quantity a second time, since the
					// totals are raised here.
					globalAction.Action = cInsert;
					item.ActionGlobal = globalAction;
					item.DetailStatus = "RECEIVED";
					item.PONumber = po.PONumber;					
					
					if( lvPOList.SelectedItems.Count == 0)
						lvPOList.Items[0].Selected = true;

					item.Type = po.CIPPOSItems[lvPOList.SelectedItems[0].Index].Type;
					item.UserID = po.CIPPOSItems[lvPOList.SelectedItems[0].Index].UserID;
					
					//Now update the object
					CIPPOS.TItemDetail[]  temp;
					// i stays 0 when there is no array yet and ends at temp.Length after the copy,
					// so the assignment below fills the last slot in both branches. Example: with
					// 3 existing details, a 4-slot array is made, slots 0 to 2 are copied and the
					// new item goes into slot 3.
					int i =0;

					if(po.CIPPOSItems[lvPOList.SelectedItems[0].Index].ItemsDetail != null)
					{
						temp = po.CIPPOSItems[lvPOList.SelectedItems[0].Index].ItemsDetail;

						po.CIPPOSItems[lvPOList.SelectedItems[0].Index].ItemsDetail = new CIPPOS.TItemDetail[temp.Length +1];

						for( i = 0; i < temp.Length; i++)
						{
							po.CIPPOSItems[lvPOList.SelectedItems[0].Index].ItemsDetail[i] = temp[i];
						}
					}
					else
					{
						po.CIPPOSItems[lvPOList.SelectedItems[0].Index].ItemsDetail = new CIPPOS.TItemDetail[1];
					}

					po.CIPPOSItems[lvPOList.SelectedItems[0].Index].ItemsDetail[i] = item;	

					//Update the quantities
					int revisedOrdered = Convert.ToInt32(po.CIPPOSItems[lvPOList.SelectedItems[0].Index].RevisedOrdered);
					// The totals are strings and must be numeric, or Convert.ToInt32 throws; a
					// null string converts to 0.
					int received = Convert.ToInt32(po.CIPPOSItems[lvPOList.SelectedItems[0].Index].Received);

					int newQuantity = Convert.ToInt32(item.ShippedQuantity);

					// Both totals rise by the shipped quantity. Example: with revised 50, received
					// 20 and quantity 10, they become 60 and 30.
					revisedOrdered += newQuantity;
					received += newQuantity;

					po.CIPPOSItems[lvPOList.SelectedItems[0].Index].RevisedOrdered = revisedOrdered.ToString();
					po.CIPPOSItems[lvPOList.SelectedItems[0].Index].Received = received.ToString();

					// Subitems 2 and 3 are the Revised and Received columns laid out by GetPO.
					lvPOList.SelectedItems[0].SubItems[2].Text = po.CIPPOSItems[lvPOList.SelectedItems[0].Index].RevisedOrdered;
					lvPOList.SelectedItems[0].SubItems[3].Text = po.CIPPOSItems[lvPOList.SelectedItems[0].Index].Received;

					//Mark the item for update
					CIPPOS.TActionGlobal itemGlobal = new CIP.CIPPOS.TActionGlobal();
					// Flags the parent item as changed, so CreateNewPO's data reaches the service
					// as an update.
					itemGlobal.Action = cUpdate;
					po.CIPPOSItems[lvPOList.SelectedItems[0].Index].ActionGlobal = itemGlobal;
				}
				dlg.Dispose();
			}
		}

		private void bSetMissing_Click(object sender, System.EventArgs e)
		{
			SetMissingDamagedDialog dlg = new SetMissingDamagedDialog();
			// Uses the selected row's index into po.CIPPOSItems, so a row must be selected.
			dlg.PosItem = po.CIPPOSItems[lvPOList.SelectedItems[0].Index];
			dlg.ShowDialog();
			dlg.Dispose();
		}

		/// <summary>
		/// Builds the outgoing order from the lists and po, posts it, and on a success code reloads
		/// the order from the server.
		/// </summary>
		private void bSubmit_Click(object sender, System.EventArgs e)
		{
			CIPPOS.TPurchaseOrder myPO = CreateNewPO();
			
			try
			{
				CIPPOS.TCIPResult resultPost; 
				// Panel 3 of the StatusBar that is the first child three parents up shows the
				// local time before the call and the service's time string after it. A different
				// host layout makes the cast throw, which the catch below reports.
				string strTime = DateTime.Now.ToLongTimeString();
				((StatusBar)Parent.Parent.Parent.Controls[0]).Panels[3].Text = strTime;
						
				CIPPOS.TResult result = MainForm.cipPOSWebServices.UpdatePOCIPPOS(myPO, out resultPost, out strTime);

				((StatusBar)Parent.Parent.Parent.Controls[0]).Panels[3].Text = strTime;
				// Result code "0" means success. Any other code is silently ignored here.
				if(result.Code == "0")
				{
					MessageBox.Show("PO Number: " + resultPost.PONumber);
					// Reloading replaces po and rebuilds both lists from the server's copy.
					GetPO();
					
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, "CIM Exception - UpdatePOCIPPOS()", MessageBoxButtons.OK);
			}
		}

		private void lvPOList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The event also fires when the selection is cleared, leaving no selected item.
			if( lvPOList.SelectedItems.Count != 0 )
			{
				ShowDetails(lvPOList.SelectedItems[0].Index);
			}
		}

		/// <summary>
		/// Edits the quantity and serial range of the selected detail in both the list and po.
		/// </summary>
		private void bEditItem_Click(object sender, System.EventArgs e)
		{
			ReceivePOAddItemDialog dlg = new ReceivePOAddItemDialog(true, false);
			
			if( dlg != null)
			{
				//Make sure an item was selected
				if(lvDetailList.Items.Count != 0 && lvDetailList.SelectedItems.Count != 0 && lvPOList.SelectedItems.Count != 0)
				{
					ReceivePOAddItemDialog.ItemInformation info = new ReceivePOAddItemDialog.ItemInformation();
					dlg.OrderTypes = orderTypes;
					info.quantity = lvDetailList.SelectedItems[0].SubItems[0].Text;
					info.type = GetInventoryType(lvPOList.SelectedItems[0].SubItems[0].Text);
					info.begin = lvDetailList.SelectedItems[0].SubItems[1].Text;
					info.end = lvDetailList.SelectedItems[0].SubItems[2].Text;
					dlg.ItemInfo = info;
					dlg.ShowDialog();
					
					if( dlg.DialogResult == DialogResult.OK)
					{
						info = dlg.ItemInfo;

						lvDetailList.SelectedItems[0].SubItems[0].Text = info.quantity;
						lvDetailList.SelectedItems[0].SubItems[1].Text = info.begin;
						lvDetailList.SelectedItems[0].SubItems[2].Text = info.end;

						// Relies on the detail row index matching the ItemsDetail index. Only
						// these three fields change; the item's totals and action flags stay as
						// they were.
						po.CIPPOSItems[lvPOList.SelectedItems[0].Index].ItemsDetail[lvDetailList.SelectedItems[0].Index].ShippedQuantity = info.quantity;
						po.CIPPOSItems[lvPOList.SelectedItems[0].Index].ItemsDetail[lvDetailList.SelectedItems[0].Index].BeginningSerial = info.begin;
						po.CIPPOSItems[lvPOList.SelectedItems[0].Index].ItemsDetail[lvDetailList.SelectedItems[0].Index].EndingSerial = info.end;
					}
				}
				else
				{
					MessageBox.Show("No item was selected for editing.", " - Receive PO"); 
				}
				dlg.Dispose();
			}
		}

		/// <summary>
		/// Fetches the order for poNumber, fills the header boxes and rebuilds the item list, then
		/// shows the first item's details.
		/// </summary>
		private void GetPO()
		{
			Cursor.Current = Cursors.WaitCursor;

			//Get PO Headers
			try
			{
				// The out parameter replaces po with the order the service returns.
				CIPPOS.TResult result = MainForm.cipPOSWebServices.GetCIPPOS(this.poNumber, out po);
			
				if(result.Code == "0")
				{
					// Clear removes the columns as well as the rows, so re-adding the columns on
					// every load does not duplicate them.
					lvPOList.Clear();

					tbCMF.Text = po.CMF;
					tbName.Text = po.Name;
					tbPONumber.Text = poNumber;
					tbOrderDate.Text = CreateDateFromCIP(po.OrderDate);
					tbStatus.Text = po.POStatus;
					tbChangeDate.Text = CreateDateFromCIP(po.ChangeDate);
					
					lvPOList.Columns.Add("Type", 110, HorizontalAlignment.Left);
					lvPOList.Columns.Add("Ordered", 60, HorizontalAlignment.Left);
					lvPOList.Columns.Add("Revised", 60, HorizontalAlignment.Left);					
					lvPOList.Columns.Add("Received", 60, HorizontalAlignment.Left);
					ColumnHeader myHeader = lvPOList.Columns.Add("Date", 90, HorizontalAlignment.Left);
					// A width of -2 sizes the last column to fill the remaining width.
					myHeader.Width = -2; //Expand to end of column
									
					if(po.CIPPOSItems != null)
					{
						foreach(CIPPOS.TCIPPOSItem tempItem in po.CIPPOSItems)
						{
							// Rows are added in array order, which sets up the index alignment the
							// handlers rely on. The Type column shows the description, which
							// CreateNewPO maps back with GetInventoryType.
							ListViewItem lvItem = new ListViewItem(GetInventoryDescription(tempItem.Type));
							lvItem.SubItems.Add(tempItem.Ordered);
							lvItem.SubItems.Add(tempItem.RevisedOrdered);
							lvItem.SubItems.Add(tempItem.Received);
							lvItem.SubItems.Add(CreateDateFromCIP(tempItem.ChangeDate));

							lvPOList.Items.Add(lvItem);
						}

						if(po.CIPPOSItems.Length != 0)
							ShowDetails(0);
						
						// The session token is stored only when the order has an item array.
						Globals.gLoginInfo.liToken = result.Token;
					}
				}

				else
				{
					MessageBox.Show("Result code: " + result.Code + " Message: " + result.Message);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, "CIM Exception", MessageBoxButtons.OK);
				return;
			}

			Cursor.Current = Cursors.Arrow;
		}

		/// <summary>
		/// Builds a new order marked for update and RECEIVED, with one item per list row taken from
		/// po by position. Any SHIPPED details are converted to RECEIVED and added to the item's
		/// received total.
		/// </summary>
		private CIPPOS.TPurchaseOrder CreateNewPO()
		{
			CIPPOS.TPurchaseOrder newPurchaseOrder =  new CIP.CIPPOS.TPurchaseOrder();
			
			//Create the main list
			CIPPOS.TCIPPOSItem[] items = new CIP.CIPPOS.TCIPPOSItem[lvPOList.Items.Count];
			newPurchaseOrder.CIPPOSItems = items;

			//Set the action to Update
			CIPPOS.TActionGlobal actionGlobal = new CIP.CIPPOS.TActionGlobal();
			actionGlobal.Action = cUpdate;
			newPurchaseOrder.ActionGlobal = actionGlobal;

			newPurchaseOrder.CMF = po.CMF;
			newPurchaseOrder.PONumber = po.PONumber;
			newPurchaseOrder.POStatus = "RECEIVED";
			newPurchaseOrder.OrderDate = po.OrderDate;
			newPurchaseOrder.Address1 = po.Address1;
			newPurchaseOrder.Address2 = po.Address2;
			newPurchaseOrder.City = po.City;
			newPurchaseOrder.State = po.State;
			newPurchaseOrder.Zip = po.Zip;
			newPurchaseOrder.Phone = po.Phone;
			newPurchaseOrder.ContactName = po.ContactName;
			newPurchaseOrder.TransportMode = po.TransportMode;				

			//Loop through each batch
			int counter = 0;
			// This one action instance is shared by every item and every converted detail.
			CIPPOS.TActionGlobal globalAction = new CIP.CIPPOS.TActionGlobal();
			globalAction.Action = cUpdate;

			foreach(ListViewItem tempItem in lvPOList.Items)
			{
				CIPPOS.TCIPPOSItem item = new CIP.CIPPOS.TCIPPOSItem();
				
				if( po.CIPPOSItems != null)
				{
					item.ActionGlobal = globalAction;
					item.ChangeDate = po.CIPPOSItems[counter].ChangeDate;
					item.ItemsStatus = "RECEIVED";
				
					// Received starts from the item's received count, which Receive Item has
					// already raised, and it is overwritten below if any detail is still SHIPPED.
					if( po.CIPPOSItems[counter].ItemsDetail != null)
						item.Received = po.CIPPOSItems[counter].Received;
					else
						item.Received = "0";

					item.RevisedOrdered = po.CIPPOSItems[counter].RevisedOrdered;
					item.UserID = po.CIPPOSItems[counter].UserID;
				}

				if(tempItem.SubItems != null )
				{
					// Ordered is read back from list column 1, and Type is recovered from the
					// description shown in column 0.
					item.Ordered = tempItem.SubItems[1].Text;
					item.Type = GetInventoryType(tempItem.Text);
				}
				
					item.PONumber = po.PONumber;
					
					//Now go through any shipped details
					if( po.CIPPOSItems != null && po.CIPPOSItems.Length != 0)
					{
						if( po.CIPPOSItems[counter].ItemsDetail != null)
						{						
							foreach(CIPPOS.TItemDetail itemDetail in po.CIPPOSItems[counter].ItemsDetail)
							{
								// Example: with received 30 and SHIPPED details of 5 and 10,
								// received becomes 35 and then 45. The status flip changes po
								// itself, so a later call does not count these details again.
								if(itemDetail.DetailStatus == "SHIPPED")
								{
									itemDetail.DetailStatus = "RECEIVED";
									itemDetail.ActionGlobal = globalAction;

									//Update quantities...

									//Get original quantities									
									int received = Convert.ToInt32(po.CIPPOSItems[counter].Received);									
									int shipped = Convert.ToInt32(itemDetail.ShippedQuantity);

									received += shipped;

									//Update lists
									po.CIPPOSItems[counter].Received = received.ToString();
									item.Received = received.ToString();
								}
							}

							//Set list
							item.ItemsDetail = po.CIPPOSItems[counter].ItemsDetail; 
						}
					}
				
				// Stores the item at the current position and then advances counter, keeping item
				// positions in step with list rows and with po.CIPPOSItems.
				newPurchaseOrder.CIPPOSItems.SetValue(item, counter++);
			}

			return newPurchaseOrder;
		}

		//Show the Item Detail for one item at a time
		private void ShowDetails(int itemNumber)
		{
			// Rebuilds the detail columns and rows for the item at itemNumber, which must be a
			// valid index into po.CIPPOSItems. The serial and date strings are trimmed, so each
			// must be non-null.
			if( po != null)
			{
				lvDetailList.Clear();
			
				lvDetailList.Columns.Add("Qty", 35, HorizontalAlignment.Left);
				lvDetailList.Columns.Add(cBegin, 80, HorizontalAlignment.Left);
				lvDetailList.Columns.Add(cEnd, 80, HorizontalAlignment.Left);
				ColumnHeader myHeader = lvDetailList.Columns.Add("Date", 90, HorizontalAlignment.Left);
				myHeader.Width = -2; //Expand to end of column
				
				if( po.CIPPOSItems[itemNumber].ItemsDetail != null)
				{
					foreach(CIPPOS.TItemDetail tempItem in po.CIPPOSItems[itemNumber].ItemsDetail)
					{
						ListViewItem lvItem = new ListViewItem(tempItem.ShippedQuantity);
						lvItem.SubItems.Add(tempItem.BeginningSerial.Trim());
						lvItem.SubItems.Add(tempItem.EndingSerial.Trim());
						lvItem.SubItems.Add(CreateDateFromCIP(tempItem.ChangeDate.Trim()));

						lvDetailList.Items.Add(lvItem);
					}
				}
			}
		}
	}
}
