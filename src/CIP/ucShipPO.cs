using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DataDynamics.SharpUI.Input;

namespace CIP
{
	public class ucShipPO : ucZENNETOBaseControl
	{
		#region "Member Variables"
		private System.ComponentModel.Container components;
		private ListView lvDetailList;
		private UiTextBox tbState;
		private UiTextBox tbPhone;
		private UiTextBox tbZip;
		private UiTextBox tbContact;
		private UiTextBox tbTransit;
		private UiTextBox tbChangeDate;
		private UiTextBox tbStatus;
		private UiTextBox tbCloseDate;
		private UiTextBox tbOrderDate;
		private UiTextBox tbPONumber;
		private UiTextBox tbCity;
		private UiTextBox tbAddress2;
		private UiTextBox tbAddress1;
		private UiTextBox tbName;
		private UiTextBox tbCMF;
		private UiLabel lPhone;
		private UiLabel lZip;
		private UiLabel lTransit;
		private UiLabel lChangeDate;
		private UiLabel lStatus;
		private UiLabel lState;
		private UiLabel lContact;
		private UiLabel lClaoseDate;
		private UiLabel lOrderDate;
		private UiLabel lPONum;
		private UiLabel lCity;
		private UiLabel lAddr2;
		private UiLabel lAddr1;
		private UiLabel lName;
		private UiLabel lCMF;
		private ListView lvPOList;
		private UiLabel lShipping;
		private UiButton bAddItem;

		private string poNumber;
		private CIP.CIPPOS.TPurchaseOrder po;
		private CIP.CIPPOS.TPurchaseOrder BackOrderPO;
		private UiTextBox tbDlrNo;
		private UiLabel lblDealerNo;
		private UiButton bCancelItem;
		private Panel panel1;
		private UiButton bDeleteItem;
		private UiButton bEditItem;
		private Label lPartition;
		private UiButton bSubmit;
		private UiTextBox tbComment;
		private UiLabel uiLabel1;
		private UiLabel uiLabel2;
		private UiLabel uiLabel3;
		private UiButton bBackOrderItem;
		private UiButton bPickList;
		private ListView lvStatus;
		private UiButton bAddLineItem;
		private bool bPOCompleted;
		#endregion
		#region "Constants"
		private const int cPoItemDesc = 0;
		private const int cPoItemOrderDate = 1;
		private const int cPoOrdQty = 2;
		private const int cPoShpQty = 3;
		private const int cPoBlank = 4;
		private const int cPoBegin = 5;
		private const int cPoEnd = 6;
		private const int cPoFilled = 7;
		private const int cPoItemAction = 8;
		private const int cPoItemDetailAction = 9;
		private const int cPoDetailSerial = 0;
		private const int cPoDetailStatus = 1;
		#endregion
		public ucShipPO()
		{
			InitializeComponent();
		}
		public ucShipPO(string poNum)
		{
			InitializeComponent();
			poNumber = poNum;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucShipPO));
			this.lvDetailList = new System.Windows.Forms.ListView();
			this.tbState = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbPhone = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbZip = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbContact = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbTransit = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbChangeDate = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbStatus = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbCloseDate = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbOrderDate = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbPONumber = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbCity = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbAddress2 = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbAddress1 = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbName = new DataDynamics.SharpUI.Input.UiTextBox();
			this.tbCMF = new DataDynamics.SharpUI.Input.UiTextBox();
			this.lPhone = new DataDynamics.SharpUI.Input.UiLabel();
			this.lZip = new DataDynamics.SharpUI.Input.UiLabel();
			this.lTransit = new DataDynamics.SharpUI.Input.UiLabel();
			this.lChangeDate = new DataDynamics.SharpUI.Input.UiLabel();
			this.lStatus = new DataDynamics.SharpUI.Input.UiLabel();
			this.lState = new DataDynamics.SharpUI.Input.UiLabel();
			this.lContact = new DataDynamics.SharpUI.Input.UiLabel();
			this.lClaoseDate = new DataDynamics.SharpUI.Input.UiLabel();
			this.lOrderDate = new DataDynamics.SharpUI.Input.UiLabel();
			this.lPONum = new DataDynamics.SharpUI.Input.UiLabel();
			this.lCity = new DataDynamics.SharpUI.Input.UiLabel();
			this.lAddr2 = new DataDynamics.SharpUI.Input.UiLabel();
			this.lAddr1 = new DataDynamics.SharpUI.Input.UiLabel();
			this.lName = new DataDynamics.SharpUI.Input.UiLabel();
			this.lCMF = new DataDynamics.SharpUI.Input.UiLabel();
			this.lvPOList = new System.Windows.Forms.ListView();
			this.lShipping = new DataDynamics.SharpUI.Input.UiLabel();
			this.tbComment = new DataDynamics.SharpUI.Input.UiTextBox();
			this.bAddItem = new DataDynamics.SharpUI.Input.UiButton();
			this.tbDlrNo = new DataDynamics.SharpUI.Input.UiTextBox();
			this.lblDealerNo = new DataDynamics.SharpUI.Input.UiLabel();
			this.bCancelItem = new DataDynamics.SharpUI.Input.UiButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.bDeleteItem = new DataDynamics.SharpUI.Input.UiButton();
			this.bEditItem = new DataDynamics.SharpUI.Input.UiButton();
			this.lPartition = new System.Windows.Forms.Label();
			this.bSubmit = new DataDynamics.SharpUI.Input.UiButton();
			this.uiLabel1 = new DataDynamics.SharpUI.Input.UiLabel();
			this.uiLabel2 = new DataDynamics.SharpUI.Input.UiLabel();
			this.uiLabel3 = new DataDynamics.SharpUI.Input.UiLabel();
			this.bBackOrderItem = new DataDynamics.SharpUI.Input.UiButton();
			this.bPickList = new DataDynamics.SharpUI.Input.UiButton();
			this.bAddLineItem = new DataDynamics.SharpUI.Input.UiButton();
			((System.ComponentModel.ISupportInitialize)(this.tbState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbPhone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbZip)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbContact)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbTransit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbChangeDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCloseDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbOrderDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbPONumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbAddress2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbAddress1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCMF)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lPhone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lZip)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lTransit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lChangeDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lContact)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lClaoseDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lOrderDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lPONum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lCity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lAddr2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lAddr1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lCMF)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lShipping)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbComment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bAddItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbDlrNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDealerNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bCancelItem)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bDeleteItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bEditItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bSubmit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bBackOrderItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bPickList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bAddLineItem)).BeginInit();
			this.SuspendLayout();
			// 
			// lvDetailList
			// 
			this.lvDetailList.FullRowSelect = true;
			this.lvDetailList.HideSelection = false;
			this.lvDetailList.Location = new System.Drawing.Point(519, 195);
			this.lvDetailList.MultiSelect = false;
			this.lvDetailList.Name = "lvDetailList";
			this.lvDetailList.Size = new System.Drawing.Size(164, 255);
			this.lvDetailList.GridLines = true;
			this.lvDetailList.TabIndex = 85;
			this.lvDetailList.UseCompatibleStateImageBehavior = false;
			this.lvDetailList.View = System.Windows.Forms.View.Details;
			// 
			// tbState
			// 
			this.tbState.Location = new System.Drawing.Point(312, 142);
			this.tbState.Name = "tbState";
			this.tbState.ReadOnly = true;
			this.tbState.Size = new System.Drawing.Size(48, 20);
			this.tbState.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbState.Styles")));
			this.tbState.TabIndex = 81;
			// 
			// tbPhone
			// 
			this.tbPhone.Location = new System.Drawing.Point(528, 142);
			this.tbPhone.Name = "tbPhone";
			this.tbPhone.ReadOnly = true;
			this.tbPhone.Size = new System.Drawing.Size(136, 20);
			this.tbPhone.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbPhone.Styles")));
			this.tbPhone.TabIndex = 83;
			// 
			// tbZip
			// 
			this.tbZip.Location = new System.Drawing.Point(400, 142);
			this.tbZip.Name = "tbZip";
			this.tbZip.ReadOnly = true;
			this.tbZip.Size = new System.Drawing.Size(80, 20);
			this.tbZip.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbZip.Styles")));
			this.tbZip.TabIndex = 82;
			// 
			// tbContact
			// 
			this.tbContact.Location = new System.Drawing.Point(312, 120);
			this.tbContact.Name = "tbContact";
			this.tbContact.ReadOnly = true;
			this.tbContact.Size = new System.Drawing.Size(168, 20);
			this.tbContact.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbContact.Styles")));
			this.tbContact.TabIndex = 78;
			// 
			// tbTransit
			// 
			this.tbTransit.Location = new System.Drawing.Point(528, 98);
			this.tbTransit.Name = "tbTransit";
			this.tbTransit.ReadOnly = true;
			this.tbTransit.Size = new System.Drawing.Size(152, 20);
			this.tbTransit.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbTransit.Styles")));
			this.tbTransit.TabIndex = 76;
			// 
			// tbChangeDate
			// 
			this.tbChangeDate.Location = new System.Drawing.Point(528, 76);
			this.tbChangeDate.Name = "tbChangeDate";
			this.tbChangeDate.ReadOnly = true;
			this.tbChangeDate.Size = new System.Drawing.Size(152, 20);
			this.tbChangeDate.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbChangeDate.Styles")));
			this.tbChangeDate.TabIndex = 73;
			// 
			// tbStatus
			// 
			this.tbStatus.Location = new System.Drawing.Point(528, 54);
			this.tbStatus.Name = "tbStatus";
			this.tbStatus.ReadOnly = true;
			this.tbStatus.Size = new System.Drawing.Size(152, 20);
			this.tbStatus.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbStatus.Styles")));
			this.tbStatus.TabIndex = 70;
			// 
			// tbCloseDate
			// 
			this.tbCloseDate.Location = new System.Drawing.Point(312, 98);
			this.tbCloseDate.Name = "tbCloseDate";
			this.tbCloseDate.ReadOnly = true;
			this.tbCloseDate.Size = new System.Drawing.Size(128, 20);
			this.tbCloseDate.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbCloseDate.Styles")));
			this.tbCloseDate.TabIndex = 75;
			// 
			// tbOrderDate
			// 
			this.tbOrderDate.Location = new System.Drawing.Point(312, 76);
			this.tbOrderDate.Name = "tbOrderDate";
			this.tbOrderDate.ReadOnly = true;
			this.tbOrderDate.Size = new System.Drawing.Size(128, 20);
			this.tbOrderDate.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbOrderDate.Styles")));
			this.tbOrderDate.TabIndex = 72;
			// 
			// tbPONumber
			// 
			this.tbPONumber.Location = new System.Drawing.Point(312, 54);
			this.tbPONumber.Name = "tbPONumber";
			this.tbPONumber.ReadOnly = true;
			this.tbPONumber.Size = new System.Drawing.Size(128, 20);
			this.tbPONumber.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbPONumber.Styles")));
			this.tbPONumber.TabIndex = 69;
			// 
			// tbCity
			// 
			this.tbCity.Location = new System.Drawing.Point(80, 142);
			this.tbCity.Name = "tbCity";
			this.tbCity.ReadOnly = true;
			this.tbCity.Size = new System.Drawing.Size(152, 20);
			this.tbCity.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbCity.Styles")));
			this.tbCity.TabIndex = 80;
			// 
			// tbAddress2
			// 
			this.tbAddress2.Location = new System.Drawing.Point(80, 120);
			this.tbAddress2.Name = "tbAddress2";
			this.tbAddress2.ReadOnly = true;
			this.tbAddress2.Size = new System.Drawing.Size(152, 20);
			this.tbAddress2.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbAddress2.Styles")));
			this.tbAddress2.TabIndex = 77;
			// 
			// tbAddress1
			// 
			this.tbAddress1.Location = new System.Drawing.Point(80, 98);
			this.tbAddress1.Name = "tbAddress1";
			this.tbAddress1.ReadOnly = true;
			this.tbAddress1.Size = new System.Drawing.Size(152, 20);
			this.tbAddress1.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbAddress1.Styles")));
			this.tbAddress1.TabIndex = 74;
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(80, 76);
			this.tbName.Name = "tbName";
			this.tbName.ReadOnly = true;
			this.tbName.Size = new System.Drawing.Size(152, 20);
			this.tbName.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbName.Styles")));
			this.tbName.TabIndex = 71;
			// 
			// tbCMF
			// 
			this.tbCMF.Location = new System.Drawing.Point(80, 54);
			this.tbCMF.Name = "tbCMF";
			this.tbCMF.ReadOnly = true;
			this.tbCMF.Size = new System.Drawing.Size(104, 20);
			this.tbCMF.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbCMF.Styles")));
			this.tbCMF.TabIndex = 68;
			// 
			// lPhone
			// 
			this.lPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lPhone.Location = new System.Drawing.Point(472, 142);
			this.lPhone.Name = "lPhone";
			this.lPhone.Size = new System.Drawing.Size(48, 16);
			this.lPhone.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lPhone.Styles")));
			this.lPhone.TabIndex = 65;
			this.lPhone.Text = "Phone";
			this.lPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lZip
			// 
			this.lZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lZip.Location = new System.Drawing.Point(360, 142);
			this.lZip.Name = "lZip";
			this.lZip.Size = new System.Drawing.Size(32, 16);
			this.lZip.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lZip.Styles")));
			this.lZip.TabIndex = 64;
			this.lZip.Text = "Zip";
			this.lZip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lTransit
			// 
			this.lTransit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lTransit.Location = new System.Drawing.Point(456, 98);
			this.lTransit.Name = "lTransit";
			this.lTransit.Size = new System.Drawing.Size(64, 16);
			this.lTransit.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lTransit.Styles")));
			this.lTransit.TabIndex = 63;
			this.lTransit.Text = "Transit";
			this.lTransit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lChangeDate
			// 
			this.lChangeDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lChangeDate.Location = new System.Drawing.Point(440, 76);
			this.lChangeDate.Name = "lChangeDate";
			this.lChangeDate.Size = new System.Drawing.Size(80, 16);
			this.lChangeDate.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lChangeDate.Styles")));
			this.lChangeDate.TabIndex = 62;
			this.lChangeDate.Text = "Change Date";
			this.lChangeDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lStatus
			// 
			this.lStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lStatus.Location = new System.Drawing.Point(448, 54);
			this.lStatus.Name = "lStatus";
			this.lStatus.Size = new System.Drawing.Size(72, 16);
			this.lStatus.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lStatus.Styles")));
			this.lStatus.TabIndex = 61;
			this.lStatus.Text = "Status";
			this.lStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lState
			// 
			this.lState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lState.Location = new System.Drawing.Point(240, 142);
			this.lState.Name = "lState";
			this.lState.Size = new System.Drawing.Size(64, 16);
			this.lState.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lState.Styles")));
			this.lState.TabIndex = 60;
			this.lState.Text = "State";
			this.lState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lContact
			// 
			this.lContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lContact.Location = new System.Drawing.Point(240, 118);
			this.lContact.Name = "lContact";
			this.lContact.Size = new System.Drawing.Size(64, 23);
			this.lContact.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lContact.Styles")));
			this.lContact.TabIndex = 59;
			this.lContact.Text = "Contact";
			this.lContact.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lClaoseDate
			// 
			this.lClaoseDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lClaoseDate.Location = new System.Drawing.Point(240, 98);
			this.lClaoseDate.Name = "lClaoseDate";
			this.lClaoseDate.Size = new System.Drawing.Size(64, 16);
			this.lClaoseDate.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lClaoseDate.Styles")));
			this.lClaoseDate.TabIndex = 58;
			this.lClaoseDate.Text = "Close Date";
			this.lClaoseDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lOrderDate
			// 
			this.lOrderDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lOrderDate.Location = new System.Drawing.Point(240, 76);
			this.lOrderDate.Name = "lOrderDate";
			this.lOrderDate.Size = new System.Drawing.Size(64, 16);
			this.lOrderDate.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lOrderDate.Styles")));
			this.lOrderDate.TabIndex = 57;
			this.lOrderDate.Text = "Order Date";
			this.lOrderDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lPONum
			// 
			this.lPONum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lPONum.Location = new System.Drawing.Point(232, 54);
			this.lPONum.Name = "lPONum";
			this.lPONum.Size = new System.Drawing.Size(72, 16);
			this.lPONum.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lPONum.Styles")));
			this.lPONum.TabIndex = 56;
			this.lPONum.Text = "PO Number";
			this.lPONum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lCity
			// 
			this.lCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lCity.Location = new System.Drawing.Point(8, 142);
			this.lCity.Name = "lCity";
			this.lCity.Size = new System.Drawing.Size(64, 16);
			this.lCity.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lCity.Styles")));
			this.lCity.TabIndex = 55;
			this.lCity.Text = "City";
			this.lCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lAddr2
			// 
			this.lAddr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lAddr2.Location = new System.Drawing.Point(8, 120);
			this.lAddr2.Name = "lAddr2";
			this.lAddr2.Size = new System.Drawing.Size(64, 16);
			this.lAddr2.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lAddr2.Styles")));
			this.lAddr2.TabIndex = 54;
			this.lAddr2.Text = "Address 2";
			this.lAddr2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lAddr1
			// 
			this.lAddr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lAddr1.Location = new System.Drawing.Point(8, 98);
			this.lAddr1.Name = "lAddr1";
			this.lAddr1.Size = new System.Drawing.Size(64, 16);
			this.lAddr1.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lAddr1.Styles")));
			this.lAddr1.TabIndex = 53;
			this.lAddr1.Text = "Address1";
			this.lAddr1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lName
			// 
			this.lName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lName.Location = new System.Drawing.Point(8, 76);
			this.lName.Name = "lName";
			this.lName.Size = new System.Drawing.Size(64, 16);
			this.lName.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lName.Styles")));
			this.lName.TabIndex = 52;
			this.lName.Text = "Name";
			this.lName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lCMF
			// 
			this.lCMF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lCMF.Location = new System.Drawing.Point(8, 54);
			this.lCMF.Name = "lCMF";
			this.lCMF.Size = new System.Drawing.Size(64, 16);
			this.lCMF.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lCMF.Styles")));
			this.lCMF.TabIndex = 51;
			this.lCMF.Text = "CMF";
			this.lCMF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lvPOList
			// 
			this.lvPOList.FullRowSelect = true;
			this.lvPOList.HideSelection = false;
			this.lvPOList.Location = new System.Drawing.Point(5, 195);
			this.lvPOList.MultiSelect = false;
			this.lvPOList.Name = "lvPOList";
			this.lvPOList.Size = new System.Drawing.Size(510, 255);
			this.lvPOList.GridLines = true;
			this.lvPOList.TabIndex = 84;
			this.lvPOList.UseCompatibleStateImageBehavior = false;
			this.lvPOList.View = System.Windows.Forms.View.Details;
			this.lvPOList.Click += new System.EventHandler(this.lvPOList_Click);
			// 
			// lShipping
			// 
			this.lShipping.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lShipping.Location = new System.Drawing.Point(8, 485);
			this.lShipping.Name = "lShipping";
			this.lShipping.Size = new System.Drawing.Size(120, 23);
			this.lShipping.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lShipping.Styles")));
			this.lShipping.TabIndex = 91;
			this.lShipping.Text = "Shipping Comments:";
			// 
			// tbComment
			// 
			this.tbComment.Location = new System.Drawing.Point(128, 485);
			this.tbComment.Name = "tbComment";
			this.tbComment.Size = new System.Drawing.Size(368, 20);
			this.tbComment.TabIndex = 101;
			// 
			// bAddItem
			// 
			this.bAddItem.ImageAlign = DataDynamics.Shared.ImageAlignment.Grow;
			this.bAddItem.Location = new System.Drawing.Point(8, 456);
			this.bAddItem.Name = "bAddItem";
			this.bAddItem.Size = new System.Drawing.Size(95, 23);
			this.bAddItem.TabIndex = 86;
			this.bAddItem.Text = "Fulfill &Line Item";
			this.bAddItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bAddItem.Click += new System.EventHandler(this.bAddItem_Click);
			// 
			// tbDlrNo
			// 
			this.tbDlrNo.Location = new System.Drawing.Point(528, 120);
			this.tbDlrNo.Name = "tbDlrNo";
			this.tbDlrNo.ReadOnly = true;
			this.tbDlrNo.Size = new System.Drawing.Size(152, 20);
			this.tbDlrNo.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbDlrNo.Styles")));
			this.tbDlrNo.TabIndex = 79;
			// 
			// lblDealerNo
			// 
			this.lblDealerNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDealerNo.Location = new System.Drawing.Point(480, 122);
			this.lblDealerNo.Name = "lblDealerNo";
			this.lblDealerNo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.lblDealerNo.Size = new System.Drawing.Size(38, 14);
			this.lblDealerNo.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lblDealerNo.Styles")));
			this.lblDealerNo.TabIndex = 100;
			this.lblDealerNo.Text = "Dlr No";
			this.lblDealerNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bCancelItem
			// 
			this.bCancelItem.ImageAlign = DataDynamics.Shared.ImageAlignment.Grow;
			this.bCancelItem.Location = new System.Drawing.Point(210, 456);
			this.bCancelItem.Name = "bCancelItem";
			this.bCancelItem.Size = new System.Drawing.Size(95, 23);
			this.bCancelItem.TabIndex = 87;
			this.bCancelItem.Text = "C&ancel Line Item";
			this.bCancelItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bCancelItem.Click += new System.EventHandler(this.bCancelItem_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.bDeleteItem);
			this.panel1.Controls.Add(this.bEditItem);
			this.panel1.Location = new System.Drawing.Point(519, 451);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(164, 32);
			this.panel1.TabIndex = 89;
			this.panel1.TabStop = true;
			// 
			// bDeleteItem
			// 
			this.bDeleteItem.ImageAlign = DataDynamics.Shared.ImageAlignment.Grow;
			this.bDeleteItem.Location = new System.Drawing.Point(81, 5);
			this.bDeleteItem.Name = "bDeleteItem";
			this.bDeleteItem.Size = new System.Drawing.Size(75, 23);
			this.bDeleteItem.TabIndex = 103;
			this.bDeleteItem.Text = "&Delete";
			this.bDeleteItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bDeleteItem.Click += new System.EventHandler(this.bDeleteItem_Click);
			// 
			// bEditItem
			// 
			this.bEditItem.ImageAlign = DataDynamics.Shared.ImageAlignment.Grow;
			this.bEditItem.Location = new System.Drawing.Point(0, 5);
			this.bEditItem.Name = "bEditItem";
			this.bEditItem.Size = new System.Drawing.Size(75, 23);
			this.bEditItem.TabIndex = 102;
			this.bEditItem.Text = "E&dit";
			this.bEditItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bEditItem.Click += new System.EventHandler(this.bEditItem_Click);
			// 
			// lPartition
			// 
			this.lPartition.Location = new System.Drawing.Point(290, 184);
			this.lPartition.Name = "lPartition";
			this.lPartition.Size = new System.Drawing.Size(5, 264);
			this.lPartition.TabIndex = 104;
			// 
			// bSubmit
			// 
			this.bSubmit.ImageAlign = DataDynamics.Shared.ImageAlignment.Grow;
			this.bSubmit.Location = new System.Drawing.Point(568, 482);
			this.bSubmit.Name = "bSubmit";
			this.bSubmit.Size = new System.Drawing.Size(112, 23);
			this.bSubmit.TabIndex = 100;
			this.bSubmit.Text = "&Complete PO";
			this.bSubmit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bSubmit.Click += new System.EventHandler(this.bSubmit_Click);
			// 
			// uiLabel1
			// 
			this.uiLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uiLabel1.Location = new System.Drawing.Point(8, 176);
			this.uiLabel1.Name = "uiLabel1";
			this.uiLabel1.Size = new System.Drawing.Size(280, 16);
			this.uiLabel1.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("uiLabel1.Styles")));
			this.uiLabel1.TabIndex = 107;
			this.uiLabel1.Text = "Line Items";
			this.uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uiLabel2
			// 
			this.uiLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uiLabel2.Location = new System.Drawing.Point(512, 176);
			this.uiLabel2.Name = "uiLabel2";
			this.uiLabel2.Size = new System.Drawing.Size(160, 16);
			this.uiLabel2.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("uiLabel2.Styles")));
			this.uiLabel2.TabIndex = 108;
			this.uiLabel2.Text = "Range";
			this.uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uiLabel3
			// 
			this.uiLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uiLabel3.Location = new System.Drawing.Point(296, 176);
			this.uiLabel3.Name = "uiLabel3";
			this.uiLabel3.Size = new System.Drawing.Size(200, 16);
			this.uiLabel3.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("uiLabel3.Styles")));
			this.uiLabel3.TabIndex = 109;
			this.uiLabel3.Text = "Detail";
			this.uiLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bBackOrderItem
			// 
			this.bBackOrderItem.ImageAlign = DataDynamics.Shared.ImageAlignment.Grow;
			this.bBackOrderItem.Location = new System.Drawing.Point(311, 456);
			this.bBackOrderItem.Name = "bBackOrderItem";
			this.bBackOrderItem.Size = new System.Drawing.Size(75, 23);
			this.bBackOrderItem.TabIndex = 88;
			this.bBackOrderItem.Text = "&Back Order";
			this.bBackOrderItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bBackOrderItem.Click += new System.EventHandler(this.bBackOrderItem_Click);
			// 
			// bPickList
			// 
			this.bPickList.ImageAlign = DataDynamics.Shared.ImageAlignment.Grow;
			this.bPickList.Location = new System.Drawing.Point(392, 456);
			this.bPickList.Name = "bPickList";
			this.bPickList.Size = new System.Drawing.Size(75, 23);
			this.bPickList.TabIndex = 110;
			this.bPickList.Text = "&Pick List";
			this.bPickList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bPickList.Click += new System.EventHandler(this.bPickList_Click);
			// 
			// bAddLineItem
			// 
			this.bAddLineItem.ImageAlign = DataDynamics.Shared.ImageAlignment.Grow;
			this.bAddLineItem.Location = new System.Drawing.Point(109, 456);
			this.bAddLineItem.Name = "bAddLineItem";
			this.bAddLineItem.Size = new System.Drawing.Size(95, 23);
			this.bAddLineItem.TabIndex = 111;
			this.bAddLineItem.Text = "A&dd Line Item";
			this.bAddLineItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bAddLineItem.Click += new System.EventHandler(this.bAddLineItem_Click);
			// 
			// ucShipPO
			// 
			this.Controls.Add(this.bAddLineItem);
			this.Controls.Add(this.bPickList);
			this.Controls.Add(this.bBackOrderItem);
			this.Controls.Add(this.lPartition);
			this.Controls.Add(this.uiLabel3);
			this.Controls.Add(this.uiLabel2);
			this.Controls.Add(this.uiLabel1);
			this.Controls.Add(this.lvDetailList);
			this.Controls.Add(this.bSubmit);
			this.Controls.Add(this.bCancelItem);
			this.Controls.Add(this.tbDlrNo);
			this.Controls.Add(this.lblDealerNo);
			this.Controls.Add(this.bAddItem);
			this.Controls.Add(this.lShipping);
			this.Controls.Add(this.tbComment);
			this.Controls.Add(this.tbState);
			this.Controls.Add(this.tbPhone);
			this.Controls.Add(this.tbZip);
			this.Controls.Add(this.tbContact);
			this.Controls.Add(this.tbTransit);
			this.Controls.Add(this.tbChangeDate);
			this.Controls.Add(this.tbStatus);
			this.Controls.Add(this.tbCloseDate);
			this.Controls.Add(this.tbOrderDate);
			this.Controls.Add(this.tbPONumber);
			this.Controls.Add(this.tbCity);
			this.Controls.Add(this.tbAddress2);
			this.Controls.Add(this.tbAddress1);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.tbCMF);
			this.Controls.Add(this.lPhone);
			this.Controls.Add(this.lZip);
			this.Controls.Add(this.lTransit);
			this.Controls.Add(this.lChangeDate);
			this.Controls.Add(this.lStatus);
			this.Controls.Add(this.lState);
			this.Controls.Add(this.lContact);
			this.Controls.Add(this.lClaoseDate);
			this.Controls.Add(this.lOrderDate);
			this.Controls.Add(this.lPONum);
			this.Controls.Add(this.lCity);
			this.Controls.Add(this.lAddr2);
			this.Controls.Add(this.lAddr1);
			this.Controls.Add(this.lName);
			this.Controls.Add(this.lCMF);
			this.Controls.Add(this.lvPOList);
			this.Controls.Add(this.panel1);
			this.Name = "ucShipPO";
			this.Load += new System.EventHandler(this.ucShipPO_Load);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.lvPOList, 0);
			this.Controls.SetChildIndex(this.lCMF, 0);
			this.Controls.SetChildIndex(this.lName, 0);
			this.Controls.SetChildIndex(this.lAddr1, 0);
			this.Controls.SetChildIndex(this.lAddr2, 0);
			this.Controls.SetChildIndex(this.lCity, 0);
			this.Controls.SetChildIndex(this.lPONum, 0);
			this.Controls.SetChildIndex(this.lOrderDate, 0);
			this.Controls.SetChildIndex(this.lClaoseDate, 0);
			this.Controls.SetChildIndex(this.lContact, 0);
			this.Controls.SetChildIndex(this.lState, 0);
			this.Controls.SetChildIndex(this.lStatus, 0);
			this.Controls.SetChildIndex(this.lChangeDate, 0);
			this.Controls.SetChildIndex(this.lTransit, 0);
			this.Controls.SetChildIndex(this.lZip, 0);
			this.Controls.SetChildIndex(this.lPhone, 0);
			this.Controls.SetChildIndex(this.tbCMF, 0);
			this.Controls.SetChildIndex(this.tbName, 0);
			this.Controls.SetChildIndex(this.tbAddress1, 0);
			this.Controls.SetChildIndex(this.tbAddress2, 0);
			this.Controls.SetChildIndex(this.tbCity, 0);
			this.Controls.SetChildIndex(this.tbPONumber, 0);
			this.Controls.SetChildIndex(this.tbOrderDate, 0);
			this.Controls.SetChildIndex(this.tbCloseDate, 0);
			this.Controls.SetChildIndex(this.tbStatus, 0);
			this.Controls.SetChildIndex(this.tbChangeDate, 0);
			this.Controls.SetChildIndex(this.tbTransit, 0);
			this.Controls.SetChildIndex(this.tbContact, 0);
			this.Controls.SetChildIndex(this.tbZip, 0);
			this.Controls.SetChildIndex(this.tbPhone, 0);
			this.Controls.SetChildIndex(this.tbState, 0);
			this.Controls.SetChildIndex(this.tbComment, 0);
			this.Controls.SetChildIndex(this.lShipping, 0);
			this.Controls.SetChildIndex(this.bAddItem, 0);
			this.Controls.SetChildIndex(this.lblDealerNo, 0);
			this.Controls.SetChildIndex(this.tbDlrNo, 0);
			this.Controls.SetChildIndex(this.bCancelItem, 0);
			this.Controls.SetChildIndex(this.bSubmit, 0);
			this.Controls.SetChildIndex(this.lvDetailList, 0);
			this.Controls.SetChildIndex(this.uiLabel1, 0);
			this.Controls.SetChildIndex(this.uiLabel2, 0);
			this.Controls.SetChildIndex(this.uiLabel3, 0);
			this.Controls.SetChildIndex(this.lPartition, 0);
			this.Controls.SetChildIndex(this.bBackOrderItem, 0);
			this.Controls.SetChildIndex(this.bPickList, 0);
			this.Controls.SetChildIndex(this.bAddLineItem, 0);
			((System.ComponentModel.ISupportInitialize)(this.tbState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbPhone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbZip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbContact)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbTransit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbChangeDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCloseDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbOrderDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbPONumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbAddress2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbAddress1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCMF)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lPhone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lZip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lTransit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lChangeDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lContact)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lClaoseDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lOrderDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lPONum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lCity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lAddr2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lAddr1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lCMF)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lShipping)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbComment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bAddItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbDlrNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDealerNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bCancelItem)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bDeleteItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bEditItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bSubmit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bBackOrderItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bPickList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bAddLineItem)).EndInit();
			this.ResumeLayout(false);

		}
		private void ucShipPO_Load(object sender, EventArgs e)
		{
			// setup ListView columns
			if (Globals.CanceledTypes == null)
			{
				Globals.CanceledTypes = new ArrayList();
			}
			Globals.CanceledTypes.Clear();
			if (MainForm.appShutdown == false)
			{
				lTitle.Text = "Fulfill Purchase Order";
				Cursor.Current = Cursors.WaitCursor;
				lvPOList.Columns.Add("Description", 100, HorizontalAlignment.Left);
				lvPOList.Columns.Add("Order Date", 80, HorizontalAlignment.Left);
				lvPOList.Columns.Add("Ord Qty", 50, HorizontalAlignment.Left);
				lvPOList.Columns.Add("Shp Qty", 53, HorizontalAlignment.Left);
				lvPOList.Columns.Add("", lPartition.Width, HorizontalAlignment.Left);
				lvPOList.Columns.Add(cBegin, 84, HorizontalAlignment.Left);
				lvPOList.Columns.Add(cEnd, 84, HorizontalAlignment.Left);
				lvPOList.Columns.Add("Filled", 50, HorizontalAlignment.Left);
				lvPOList.Columns.Add("ItemsAction", 0, HorizontalAlignment.Left);
				lvPOList.Columns.Add("ItemsDetailAction", 0, HorizontalAlignment.Left);
				lvDetailList.Columns.Add("Serial", 70, HorizontalAlignment.Left);
				ColumnHeader ch = lvDetailList.Columns.Add("Status", 70, HorizontalAlignment.Left);
				ch.Width = -2;
				// get the order types
				GetInvOrderTypes();
				// go get the POS
				GetPO();
				// select the first row of the list view
				if (lvPOList.Items.Count != 0) { lvPOList.Items[0].Selected = true; }
				if (Globals.gLoginInfo.liRole != "WAREHOUSE") {
					bAddItem.Visible = false;
					bEditItem.Visible = false;
					bPickList.Visible = false;
				}
				RunEnableRules();
				Cursor.Current = Cursors.Arrow;
			}
		}

		private void GetPO()
		{
			CIP.CIPPOS.TResult m_res;
			CIP.CIPCMPM.TCompany m_Company;

			Cursor.Current = Cursors.WaitCursor;
			try
			{
				m_res = MainForm.cipPOSWebServices.GetCIPPOS(
					poNumber,
					out po
				);
				if (m_res.Code == "0")
				{
					lvPOList.Items.Clear();
					tbCMF.Text = po.CMF;
					tbName.Text = po.Name;
					tbAddress1.Text = po.Address1;
					tbAddress2.Text = po.Address2;
					tbCity.Text = po.City;
					tbPONumber.Text = po.PONumber;
					tbOrderDate.Text = CreateDateFromCIP(po.OrderDate);
					tbCloseDate.Text = CreateDateFromCIP(po.CloseDate);
					tbContact.Text = po.ContactName;
					tbState.Text = po.State;
					tbZip.Text = Common.FormatZip(po.Zip);
					tbPhone.Text = Common.FormatPhone(po.Phone);
					tbStatus.Text = po.POStatus;
					tbChangeDate.Text = CreateDateFromCIP(po.ChangeDate);
					tbTransit.Text = po.TransportMode;
          if (MainForm.cipCMPMWebServices.CMPMGetCompany(po.CMF, out m_Company).Code == "0") {
            tbDlrNo.Text = m_Company.DealerNumber;
          }
					
					if (po.CIPPOSItems != null)
					{
						string beginSerial = "";
						string endSerial = "";
						string shippedQty = "0";
						ListViewItem lvi;
						foreach (CIP.CIPPOS.TCIPPOSItem cipPosItem in po.CIPPOSItems)
						{
							if (cipPosItem.ItemsDetail != null)
							{
								beginSerial = cipPosItem.ItemsDetail[0].BeginningSerial;
								endSerial = cipPosItem.ItemsDetail[0].EndingSerial;
								shippedQty = cipPosItem.ItemsDetail[0].ShippedQuantity;
							}
							else 
							{
								beginSerial = string.Empty;
								endSerial = string.Empty;
								shippedQty = "0";
							}
							lvi = CreateLVPOItem(cipPosItem.Type,
								cipPosItem.ChangeDate, cipPosItem.Ordered, shippedQty,
								beginSerial, endSerial, "", "");
							lvPOList.Items.Add(lvi);
							// add rest of items - non-first line items
							if (cipPosItem.ItemsDetail != null)
							{
								for (int x=1; x<cipPosItem.ItemsDetail.Length;x++)
								{
									// show detail when viewed
									lvi = CreateLVPOItem(cipPosItem.Type,
										cipPosItem.ChangeDate, "", cipPosItem.ItemsDetail[x].ShippedQuantity, 
										cipPosItem.ItemsDetail[x].BeginningSerial, cipPosItem.ItemsDetail[x].EndingSerial, "", "");
									lvPOList.Items.Add(lvi);
								}
							}
						}
						ShowDetails(0);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "CIM Exception in GetPO", MessageBoxButtons.OK);
				return;
			}
			Cursor.Current = Cursors.Arrow;
		}

		private void ShowDetails(int itemNumber)
		{
			if (po != null)
			{
				lvDetailList.Items.Clear();
				CIP.CIPINV.TGetInventoryListRequest m_Req = new CIP.CIPINV.TGetInventoryListRequest();
				m_Req.CMF = Globals.gLoginInfo.liCmf;
				m_Req.RangeQty = lvPOList.Items[itemNumber].SubItems[cPoShpQty].Text;
				m_Req.SerialBeginning = lvPOList.Items[itemNumber].SubItems[cPoBegin].Text;
				m_Req.SerialEnding = lvPOList.Items[itemNumber].SubItems[cPoEnd].Text;
				m_Req.Type = GetInventoryType(lvPOList.Items[itemNumber].SubItems[cPoItemDesc].Text);
				if (m_Req.CMF == string.Empty ||
					m_Req.RangeQty == string.Empty ||
					m_Req.SerialBeginning == string.Empty ||
					m_Req.SerialEnding == string.Empty ||
					m_Req.Type == string.Empty)
				{
					return;
				}
				if (m_Req.SerialBeginning.Trim() == "N/A")  // line item does not have detail lines, it is a NA type (filters?)
				{
					return;
				}
				CIP.CIPINV.TStatus2[] status;
				string strTime = null;
				if (MainForm.cipINVWebServices.GetCIPInventoryList(
					m_Req, out status, out strTime).Code == "0")
				{
					foreach (CIP.CIPINV.TStatus2 st in status)
					{
						ListViewItem lvi = new ListViewItem(st.Serial); // serial
						lvi.SubItems.Add(st.StatusDescription);  // status
						lvDetailList.Items.Add(lvi);
					}
				}
			}
		}

		/// <summary>
		/// Inserts a POS item into the po structure
		/// </summary>
		/// <param name="wPo"></param>
		/// <param name="PoItem"></param>
		/// <returns>Index to the inserted PosItem</returns>
		private int InsertPOItem(ref CIP.CIPPOS.TPurchaseOrder wPo, CIP.CIPPOS.TCIPPOSItem PoItem)
		{
			int rc = -1;

			try
			{
				if (wPo.CIPPOSItems != null)
				{
					InsertPOItem(ref wPo, wPo.CIPPOSItems.Length, PoItem);
					rc = wPo.CIPPOSItems.Length - 1;
				}
				else
				{
					InsertPOItem(ref wPo, 0, PoItem);
					rc = 0;
				}
			}
			catch
			{
				rc = -1;
			}

			return rc;
		}

		/// <summary>
		/// Inserts a POS item into the po structure at a particular position
		/// </summary>
		/// <param name="wPo"></param>
		/// <param name="PoItemIndex"></param>
		/// <param name="PoItem"></param>
		/// <returns>True: success</returns>
		private bool InsertPOItem(ref CIP.CIPPOS.TPurchaseOrder wPo, int PoItemIndex, CIP.CIPPOS.TCIPPOSItem PoItem)
		{
			bool rc = true;
			CIP.CIPPOS.TCIPPOSItem[] wItems;
			int x = 0;

			if (wPo.CIPPOSItems != null)
			{
				// allocate for the extra item
				CIP.CIPPOS.TCIPPOSItem[] oldItems = wPo.CIPPOSItems;
				wItems = new CIP.CIPPOS.TCIPPOSItem[oldItems.Length + 1];
				// copy old items to new items
				for (x = 0; x < PoItemIndex; x++)
				{
					wItems[x] = oldItems[x];
				}
				x = PoItemIndex;
				for(; x < wPo.CIPPOSItems.Length; x++)
				{
					wItems[x + 1] = oldItems[x];
				}
			}
			else
			{
				wItems = new CIP.CIPPOS.TCIPPOSItem[1];
			}
			// put new item in its slot
			wItems[PoItemIndex] = PoItem;
			wPo.CIPPOSItems = wItems;
			return rc;
		}

		/// <summary>
		/// Locates a POS item within the po structure
		/// </summary>
		/// <param name="wPo"></param>
		/// <param name="wType"></param>
		/// <returns>Index to the Pos Item, -1 if not found</returns>
		private int LocatePoItemIndex(CIP.CIPPOS.TPurchaseOrder wPo, string wType)
		{
			int rc = -1;
			if (wPo.CIPPOSItems != null)
			{
				for (int x = 0; x < wPo.CIPPOSItems.Length; x++)
				{
					if (wPo.CIPPOSItems[x].Type == wType)
					{
						rc = x;
						break;
					}
				}
			}
			return rc;
		}

		/// <summary>
		/// Inserts a detail item into the po structure
		/// </summary>
		/// <param name="wPo"></param>
		/// <param name="batch"></param>
		/// <param name="ItemDetailAction"></param>
		/// <returns>Index to the inserted detail item</returns>
		private int InsertDetailItem(ref CIP.CIPPOS.TPurchaseOrder wPo, CIP.CIPINV.TRange batch, string ItemDetailAction)
		{
			int rc = -1;
			try
			{
				int zPoItemIndex = LocatePoItemIndex(wPo, batch.Type);
				if (zPoItemIndex > -1)
				{
					InsertDetailItem(ref wPo, zPoItemIndex, batch, ItemDetailAction);
					rc = zPoItemIndex;
				}
				else
				{
					MessageBox.Show("Error in InsertDeatilItem - Batch not found");
				}
			}
			catch
			{
				rc = -1;
			}
			return rc;
		}

		/// <summary>
		/// Inserts a Detail item into the structure
		/// </summary>
		/// <param name="wPo"></param>
		/// <param name="PoItemIndex"></param>
		/// <param name="batch"></param>
		/// <param name="ItemDetailAction"></param>
		/// <returns>True: Success</returns>
		private bool InsertDetailItem(ref CIP.CIPPOS.TPurchaseOrder wPo, int PoItemIndex, CIP.CIPINV.TRange batch, string ItemDetailAction)
		{
			bool rc = true;
			string status;

			if (batch.SerialBeginning == string.Empty)
			{
				status = "OPEN";
			}
			else
			{
				status = "SHIPPED";
			}
			// create the detail item
			CIP.CIPPOS.TItemDetail wItemDetail = CreatePOSItemDetail(ItemDetailAction, 
				status, batch.SerialBeginning, batch.SerialEnding, 
				wPo.CIPPOSItems[PoItemIndex].Type, batch.RangeQty,
				wPo.PONumber, wPo.CIPPOSItems[PoItemIndex].UserID);
			// allocate a larger array with room for the extra item
			CIP.CIPPOS.TItemDetail[] wItems;
			int x = 0;
			if (wPo.CIPPOSItems[PoItemIndex].ItemsDetail != null)
			{
				CIP.CIPPOS.TItemDetail[] oldItems = wPo.CIPPOSItems[PoItemIndex].ItemsDetail;
				wItems = new CIP.CIPPOS.TItemDetail[oldItems.Length + 1];
				// copy old items to new list
				for (x = 0; x < oldItems.Length; x++)
				{
					wItems[x] = oldItems[x];
				}
			}
			else
			// create inital item
			{
				wItems = new CIP.CIPPOS.TItemDetail[1];
			}
			// put new item in last slot
			wItems[x] = wItemDetail;
			wPo.CIPPOSItems[PoItemIndex].ItemsDetail = wItems;

			return rc;
		}

		/// <summary>
		/// Creates a Range Object
		/// </summary>
		/// <param name="Location"></param>
		/// <param name="Qty"></param>
		/// <param name="SerialBeg"></param>
		/// <param name="SerialEnd"></param>
		/// <param name="Status"></param>
		/// <param name="wType"></param>
		/// <returns></returns>
		private CIP.CIPINV.TRange CreateBatch(string Location, string Qty, string SerialBeg, string SerialEnd, string Status, string wType)
		{
			return new CIP.CIPINV.TRange() {Location=Location,RangeQty=Qty,SerialBeginning=SerialBeg,SerialEnding=SerialEnd,Status=Status,Type=wType};
		}

		/// <summary>
		/// Creates a listview item given the CIP parameters
		/// </summary>
		/// <param name="wType"></param>
		/// <param name="ChangeDate"></param>
		/// <param name="Ordered"></param>
		/// <param name="RevisedOrdered"></param>
		/// <param name="SerialBeg"></param>
		/// <param name="SerialEnd"></param>
		/// <param name="ItemAction"></param>
		/// <param name="ItemDetailAction"></param>
		/// <returns></returns>
		private ListViewItem CreateLVPOItem(string wType, string ChangeDate, string Ordered, string RevisedOrdered,
			string SerialBeg, string SerialEnd, string ItemAction, string ItemDetailAction)
		{
			// create list view item for LVPO
			ListViewItem lvi = new ListViewItem(GetInventoryDescription(wType));
			lvi.UseItemStyleForSubItems=false;
			lvi.SubItems.Add(CreateDateFromCIP(ChangeDate));  // order date
			lvi.SubItems.Add(Ordered);							// order qty
			lvi.SubItems.Add(RevisedOrdered);					// ship qty
			lvi.SubItems.Add("",Color.Gray,Color.Gray,lvi.SubItems[cPoItemDesc].Font);			// blank
			lvi.SubItems.Add(SerialBeg);						// begin serial
			lvi.SubItems.Add(SerialEnd);						// end serial
			string filled;
			if (SerialBeg != string.Empty)
			{
				filled = cYes;
			}
			else if (Ordered == "0")
			{
				filled = StrUtils.DictionaryCase(cClosed);
			}
			else
			{
				filled = cNo;
			}
			lvi.SubItems.Add(filled);							// filled
			// set actions in line and detail lines
			lvi.SubItems.Add(ItemAction);       // items action
			lvi.SubItems.Add(ItemDetailAction);     // items detail action

			return lvi;
		}

		/// <summary>
		/// Creates a POS LINE ITEM record for CIP usage
		/// </summary>
		/// <param name="ItemAction"></param>
		/// <param name="Status"></param>
		/// <param name="Ordered"></param>
		/// <param name="PoNum"></param>
		/// <param name="ChangeDate"></param>
		/// <param name="Received"></param>
		/// <param name="RevisedOrdered"></param>
		/// <param name="wType"></param>
		/// <param name="UserID"></param>
		/// <returns></returns>
		private CIP.CIPPOS.TCIPPOSItem CreatePOSItem(string ItemAction, string Status, string Ordered, 
			string PoNum, string ChangeDate, string Received, string RevisedOrdered, string wType, string UserID)
		{
			CIP.CIPPOS.TCIPPOSItem wItem = new CIP.CIPPOS.TCIPPOSItem();
			CIP.CIPPOS.TActionGlobal wActionGlobal = new CIP.CIPPOS.TActionGlobal();

			wActionGlobal.Action = ItemAction;
			wItem.ActionGlobal = wActionGlobal;
			wItem.ItemsStatus = Status;
			wItem.Ordered = Ordered;
			wItem.PONumber = PoNum;
			wItem.Received = Received;
			wItem.RevisedOrdered = RevisedOrdered;
			wItem.ChangeDate = ChangeDate;
			wItem.Type = wType;
			wItem.UserID = UserID;

			return wItem;
		}

		/// <summary>
		/// Creates a POS DETAIL record for CIP usage
		/// </summary>
		/// <param name="ItemDetailAction"></param>
		/// <param name="DetailStatus"></param>
		/// <param name="SerialBeg"></param>
		/// <param name="SerialEnd"></param>
		/// <param name="wType"></param>
		/// <param name="ShippedQty"></param>
		/// <param name="PoNum"></param>
		/// <param name="UserID"></param>
		/// <returns></returns>
		private CIP.CIPPOS.TItemDetail CreatePOSItemDetail(string ItemDetailAction, string DetailStatus, string SerialBeg, string SerialEnd, 
			string wType, string ShippedQty, string PoNum, string UserID)
		{
			CIP.CIPPOS.TItemDetail wItemDetail = new CIP.CIPPOS.TItemDetail();
			CIP.CIPPOS.TActionGlobal wActionGlobal = new CIP.CIPPOS.TActionGlobal();

			wActionGlobal.Action = ItemDetailAction;
			wItemDetail.ActionGlobal = wActionGlobal;
			wItemDetail.BeginningSerial = SerialBeg;
			wItemDetail.DetailStatus = DetailStatus;
			wItemDetail.EndingSerial = SerialEnd;
			wItemDetail.PONumber = PoNum;
			wItemDetail.ShippedQuantity = ShippedQty;
			wItemDetail.Type = wType;
			wItemDetail.UserID = UserID;

			return wItemDetail;
		}

		/// <summary>
		/// Creates a new po from the list view items using CIP structure
		/// </summary>
		/// <returns></returns>
		private CIP.CIPPOS.TPurchaseOrder CreateNewPO()
		{
			CIP.CIPPOS.TPurchaseOrder wPo = new CIP.CIPPOS.TPurchaseOrder();
			wPo.CIPPOSItems = null;

			// POS HEADER INFORMATION
			CIP.CIPPOS.TActionGlobal wActionGlobal = new CIP.CIPPOS.TActionGlobal();
			wActionGlobal.Action = cUpdate;
			wPo.PONumber = po.PONumber;
			wPo.ActionGlobal = wActionGlobal;
			wPo.CMF = po.CMF;
			wPo.Name = po.Name;
			wPo.POStatus = GetPOStatus();
			wPo.OrderDate = po.OrderDate;
			wPo.Address1 = po.Address1;
			wPo.Address2 = po.Address2;
			wPo.City = po.City;
			wPo.State = po.State;
			wPo.Zip = po.Zip;
			wPo.Phone = po.Phone;
			wPo.Comments = po.Comments;
			wPo.Location = po.Location;
			wPo.ContactName = po.ContactName;
			wPo.TransportMode = po.TransportMode;
			wPo.UserID = po.UserID;

			// CREATE LVPO ITEMS
			foreach (ListViewItem lvi in lvPOList.Items)
			{
				CIP.CIPINV.TRange batch = CreateBatch("", lvi.SubItems[cPoShpQty].Text, lvi.SubItems[cPoBegin].Text, lvi.SubItems[cPoEnd].Text, "", GetInventoryType(lvi.Text));
				int poItemIndex = LocatePoItemIndex(wPo, GetInventoryType(lvi.Text));
				if (poItemIndex > -1)
				{
					// insert the detail item here
					if (batch.SerialBeginning != string.Empty)
					{
						InsertDetailItem(ref wPo, poItemIndex, batch, lvi.SubItems[cPoItemDetailAction].Text);
					}
				}
				else
				{
					// create and insert line item along with detail
					string ItemAction = lvi.SubItems[cPoItemAction].Text;
					CIP.CIPPOS.TCIPPOSItem wItem = CreatePOSItem(ItemAction, "SHIPPED", lvi.SubItems[cPoOrdQty].Text, po.PONumber, string.Empty, 
						string.Empty, lvi.SubItems[cPoShpQty].Text, GetInventoryType(lvi.Text), po.UserID);
					// add the line item to the pos
					int wPoItemIndex = InsertPOItem(ref wPo, wItem);
					// now add the detail item
					if (batch.SerialBeginning != string.Empty)
					{
						InsertDetailItem(ref wPo, wPoItemIndex, batch, lvi.SubItems[cPoItemDetailAction].Text);
					}
				}
			}
			UpdateShpQty(ref wPo);
			return wPo;
		}
		/// <summary>
		/// Summarizes the shp qty and places into revised qty
		/// </summary>
		/// <param name="wPo"></param>
		private void UpdateShpQty(ref CIP.CIPPOS.TPurchaseOrder wPo)
		{
			int ttl;
			foreach(CIP.CIPPOS.TCIPPOSItem tItem in wPo.CIPPOSItems)
			{
				ttl = 0;
				if (tItem.ItemsDetail != null)
				{
					foreach (CIP.CIPPOS.TItemDetail zItem in tItem.ItemsDetail)
					{
						ttl += Convert.ToInt32(zItem.ShippedQuantity);
					}
					tItem.RevisedOrdered = ZennetoCnv.ToString(ttl);
				}
			}
		}
		/// <summary>
		/// Updates the filled and ordered counts on the data header
		/// </summary>
		private void UpdateCounts()
		{
		}

		private void bDeleteItem_Click(object sender, EventArgs e)
		{
			if (lvPOList.SelectedItems.Count > 0)
			{
				int x = lvPOList.SelectedItems[0].Index;
				// see if need to delete
				if ( (lvPOList.Items[x].SubItems[cPoOrdQty].Text != string.Empty ||
					lvPOList.Items[x].SubItems[cPoItemOrderDate].Text != string.Empty) &&
					(lvPOList.Items.Count > x + 1 && 
					lvPOList.Items[x].SubItems[cPoItemDesc].Text == lvPOList.Items[x + 1].SubItems[cPoItemDesc].Text) ||
					(lvPOList.Items[x].SubItems[cPoOrdQty].Text == string.Empty || lvPOList.Items[x].SubItems[cPoItemOrderDate].Text == string.Empty) )
				{
					if (lvPOList.Items.Count > x+1 && lvPOList.Items[x].SubItems[cPoItemDesc].Text == lvPOList.Items[x+1].SubItems[cPoItemDesc].Text)
					{
						// have to move the date and qty 
						if (lvPOList.Items[x+1].SubItems[cPoOrdQty].Text == string.Empty)
						{
							lvPOList.Items[x+1].SubItems[cPoOrdQty].Text = lvPOList.Items[x].SubItems[cPoOrdQty].Text;
						}
						if(lvPOList.Items[x].SubItems[cPoItemOrderDate].Text != string.Empty)
						{
							lvPOList.Items[x+1].SubItems[cPoItemOrderDate].Text = lvPOList.Items[x].SubItems[cPoItemOrderDate].Text;
						}
					}
					// remove the item from the list view
					lvPOList.Items.RemoveAt(lvPOList.SelectedItems[0].Index);
					lvDetailList.Items.Clear();
				}
				else
				{
					MessageBox.Show("This line cannot be deleted, only the first row of multiple rows for the same type.");
				}
			}
			else
			{
				MessageBox.Show("You must select an item.");
			}
		}

		private void lvPOList_Click(object sender, EventArgs e)
		{
			if (lvPOList.SelectedItems.Count > 0)
			{
				// show the detail for the selected item
				ShowDetails(lvPOList.SelectedItems[0].Index);
				RunEnableRules();
			}
		}

		private CIP.CIPPOS.TPurchaseOrder CreateBackOrderPO()
		{
			CIP.CIPPOS.TPurchaseOrder wPo = new CIP.CIPPOS.TPurchaseOrder();
			wPo.CIPPOSItems = null;

			// POS HEADER INFORMATION
			CIP.CIPPOS.TActionGlobal wActionGlobal = new CIP.CIPPOS.TActionGlobal();
			wActionGlobal.Action = cInsert;
			wPo.ActionGlobal = wActionGlobal;
			wPo.CMF = po.CMF;
			wPo.POStatus = "OPEN";
			wPo.OrderDate = CreateCIPDate(DateTime.Now);
			wPo.Address1 = po.Address1;
			wPo.Address2 = po.Address2;
			wPo.City = po.City;
			wPo.State = po.State;
			wPo.Zip = po.Zip;
			wPo.Phone = po.Phone;
			wPo.ContactName = po.ContactName;
			wPo.TransportMode = po.TransportMode;
			wPo.OriginalPONumber = po.PONumber;

			int ordered = 0;
			// create lvpo items
			foreach (ListViewItem lvi in lvPOList.Items)
			{
				if (lvi.SubItems[cPoFilled].Text != StrUtils.DictionaryCase(cClosed))
				{
					if (lvi.SubItems[cPoOrdQty].Text != "0" && lvi.SubItems[cPoOrdQty].Text != string.Empty)
					{
						ordered = Convert.ToInt32(lvi.SubItems[cPoOrdQty].Text);
					}
					if (lvi.SubItems[cPoShpQty].Text == "0")
					{
						// Close the po line item and detail
						int poItemIndex = LocatePoItemIndex(wPo, GetInventoryType(lvi.Text));
						if (poItemIndex <= -1)
						{
							CIP.CIPPOS.TCIPPOSItem wItem2 = CreatePOSItem(wActionGlobal.Action, "OPEN", lvi.SubItems[cPoOrdQty].Text, wPo.PONumber, CreateCIPDate(DateTime.Now), 
								string.Empty, string.Empty, GetInventoryType(lvi.Text), wPo.UserID);
							InsertPOItem(ref wPo, wItem2);
						}
						lvi.SubItems[cPoShpQty].Text = "0";
						lvi.SubItems[cPoBegin].Text = string.Empty;
						lvi.SubItems[cPoEnd].Text = string.Empty;
						lvi.SubItems[cPoFilled].Text = StrUtils.DictionaryCase(cClosed);
						lvi.SubItems[cPoItemAction].Text = cUpdate;
					}
					if (ZennetoCnv.ToInt32(lvi.SubItems[cPoShpQty].Text) < ZennetoCnv.ToInt32(lvi.SubItems[cPoOrdQty].Text) && ZennetoCnv.ToInt32(lvi.SubItems[cPoShpQty].Text) != -1)
					{
						ordered = Convert.ToInt32(lvi.SubItems[cPoOrdQty].Text);
						bool zFound = false;
						foreach (ListViewItem lvi2 in lvPOList.Items)
						{
							if (GetInventoryType(lvi2.Text) == GetInventoryType(lvi.Text) &&
								Convert.ToInt32(lvi2.SubItems[cPoShpQty].Text) > 0)
							{
								ordered -= Convert.ToInt32(lvi2.SubItems[cPoShpQty].Text);
							}
							if (GetInventoryType(lvi2.Text) == GetInventoryType(lvi.Text) &&
								Convert.ToInt32(lvi2.SubItems[cPoShpQty].Text) == -1)
							{
								zFound = true;
							}
						}
						if (ordered > 0 && zFound == false)
						{
							if (Globals.gStateCode == "MN")
							{
								int stdPack = 0;
								// find the std pack
								foreach (CIP.CIPINV.TOrderType orderType in orderTypes)
								{
									if (orderType.Description == lvi.Text)
									{
										stdPack = Convert.ToInt32(orderType.StandardPackage);
										break;
									}
								}
								if (stdPack > 0)
								{
									int remainder = ordered % stdPack;
									int half = stdPack / 2;

									if (remainder >= 1 && remainder < half)
									{
										// IN THIS CASE WE GO THE BEST WE CAN
										ordered = ordered - remainder;
									}
									else if (remainder >= half && remainder > 0)
									{
										// We don't leave them shy of the next stdPack quantity if the difference
										// is >= stdPack/2
										ordered = ordered + (stdPack - remainder);
									}
								}
							}
							int poItemIndex2 = LocatePoItemIndex(wPo, GetInventoryType(lvi.Text));
							// create or modify the line item for the backorder
							if (poItemIndex2 > -1)
							{
	#if cDEBUG1
								string shippedQty = wPo.CIPPOSItems[poItemIndex2].Ordered;
								int x = Convert.ToInt32(wPo.CIPPOSItems[poItemIndex2].Ordered);
								int y = Convert.ToInt32(lvi.SubItems[cPoOrdQty].Text);
								int z = Convert.ToInt32(lvi.SubItems[cPoShpQty].Text);
#endif
								wPo.CIPPOSItems[poItemIndex2].Ordered = ZennetoCnv.ToString(ordered);
							}
							else
							{
#if cDEBUG1
								int y = Convert.ToInt32(lvi.SubItems[cPoOrdQty].Text);
								int z = Convert.ToInt32(lvi.SubItems[cPoShpQty].Text);
#endif
								CIP.CIPPOS.TCIPPOSItem wItem2 = CreatePOSItem(wActionGlobal.Action, "OPEN", ordered.ToString(), 
									wPo.PONumber, CreateCIPDate(DateTime.Now), 
									string.Empty, string.Empty, GetInventoryType(lvi.Text), wPo.UserID);
								InsertPOItem(ref wPo, wItem2);
							}
							lvi.SubItems[cPoFilled].Text = StrUtils.DictionaryCase(cPartial);
							lvi.SubItems[cPoItemAction].Text = cUpdate;
						}
					}
				}
			}
			// clear the detail
			lvDetailList.Items.Clear();
			return wPo;
		}

		private void bBackOrderItem_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			BackOrderPO = CreateBackOrderPO();
			RunEnableRules();
			Cursor.Current = Cursors.Default;
		}

		private void bCancelItem_Click(object sender, EventArgs e)
		{
			if (lvPOList.SelectedItems.Count > 0)
			{
				lvPOList.SelectedItems[0].SubItems[cPoShpQty].Text = "-1";
				lvPOList.SelectedItems[0].SubItems[cPoBegin].Text = string.Empty;
				lvPOList.SelectedItems[0].SubItems[cPoEnd].Text = string.Empty;
				lvPOList.SelectedItems[0].SubItems[cPoFilled].Text = StrUtils.DictionaryCase(cClosed);
				lvPOList.SelectedItems[0].SubItems[cPoItemAction].Text = cUpdate;
				lvDetailList.Items.Clear();
				Globals.CanceledTypes.Add(GetInventoryType(lvPOList.SelectedItems[0].SubItems[cPoItemDesc].Text));
				RunEnableRules();
			}
			else
			{
				MessageBox.Show("You must select an item.");
			}
		}

		private void bPickList_Click(object sender, EventArgs e)
		{
			// assemble a report
			StringBuilder sw = new StringBuilder();
			//std lay-out
			int wRpLen = 43;
			//landscape lay-out
			if (Globals.gPrintLandscape) { wRpLen = 80; }

			sw.Append("Ordered By: ");
			sw.Append(po.Name.PadRight(wRpLen));
			sw.Append("Order Date: ");
			sw.Append(CreateDateFromCIP(po.OrderDate));
			sw.Append("\n");
			sw.Append("      Attn: ");
			sw.Append(po.ContactName.PadRight(wRpLen-2));
			sw.Append("Order Number: ");
			sw.Append(po.PONumber);
			sw.Append("\n");
			sw.Append("            " + po.Address1.PadRight(wRpLen));
			sw.Append("PO. Status: ");
			sw.Append(po.POStatus);
			sw.Append("\n");
			sw.Append("            " + po.Address2);
			sw.Append("\n");
			string zCsz = po.City + ", " + po.State.PadRight(3) + Common.FormatZip(po.Zip);
			sw.Append("            " + zCsz);
			sw.Append("\n");
			sw.Append("            " + Common.FormatPhone(po.Phone));
			sw.Append("\n");
			sw.Append("     ");
			
			if (tbDlrNo.Text != string.Empty)
			{
				sw.Append("Dlr #: " + tbDlrNo.Text);
			}
			
			sw.Append("\n\n");
			sw.Append("Type".PadRight(38));
			sw.Append("Qty".PadRight(8));
			sw.Append("Beginning".PadRight(15));
			sw.Append("Ending".PadRight(15));
			sw.Append("\n");
			
			// go read all the items that we haven't filled

			Cursor.Current = Cursors.WaitCursor;

			for (int x = 0; x < lvPOList.Items.Count; x++)
			{
				if (lvPOList.Items[x].SubItems[cPoFilled].Text != StrUtils.DictionaryCase(cClosed) && lvPOList.Items[x].SubItems[cPoFilled].Text != StrUtils.DictionaryCase(cBackOrdered))
				{
					if (lvPOList.Items[x].SubItems[cPoShpQty].Text != "0")
					{
						sw.Append(GetInventoryType(lvPOList.Items[x].SubItems[cPoItemDesc].Text).PadRight(5) + " - ");
						sw.Append(lvPOList.Items[x].SubItems[cPoItemDesc].Text.PadRight(30));
						sw.Append(lvPOList.Items[x].SubItems[cPoShpQty].Text.PadRight(8));
						sw.Append(lvPOList.Items[x].SubItems[cPoBegin].Text.PadRight(15));
						sw.Append(lvPOList.Items[x].SubItems[cPoEnd].Text.PadRight(15));
						sw.Append("\n");
					}
					else 
					{
						CIP.CIPINV.TGetInventoryBatchRequest InventoryBatch = new CIP.CIPINV.TGetInventoryBatchRequest();

						InventoryBatch.CMF = Globals.gLoginInfo.liCmf;
						InventoryBatch.OrderQuantity = lvPOList.Items[x].SubItems[cPoOrdQty].Text;
						InventoryBatch.Type = GetInventoryType(lvPOList.Items[x].SubItems[cPoItemDesc].Text);

						string strTime = null;
						try
						{
							Cursor.Current = Cursors.WaitCursor;
							CIP.CIPINV.TRange[] batch;
							CIP.CIPINV.TResult bRes = MainForm.cipINVWebServices.GetCIPInventoryBatch(
								InventoryBatch,
								out batch,
								out strTime);

							if (bRes.Code == "0")
							{
								if (batch.Length > 0)
								{
									for (int y=0; y<batch.Length; y++)									
									{
										sw.Append(GetInventoryType(lvPOList.Items[x].SubItems[cPoItemDesc].Text).PadRight(5) + " - ");
										sw.Append(lvPOList.Items[x].SubItems[cPoItemDesc].Text.PadRight(30));
										sw.Append(batch[y].RangeQty.PadRight(8));
										sw.Append(batch[y].SerialBeginning.PadRight(15));
										sw.Append(batch[y].SerialEnding.PadRight(15));
										sw.Append("\n");
									}
								}
								else
								{
									MessageBox.Show("Unable to obtain inventory for "+
										lvPOList.Items[x].SubItems[cPoItemDesc].Text+ 
										"\n" + bRes.Message);
								}
							}
							else
							{
								MessageBox.Show("Unable to obtain inventory for "+
									lvPOList.Items[x].SubItems[cPoItemDesc].Text+ 
									"\n"+ bRes.Message);
								continue;
							}
						}
						catch 
						{
							MessageBox.Show("Unable to obtain inventory for "+
								lvPOList.Items[x].SubItems[cPoItemDesc].Text);
							continue;
						}
					}
				}
			}
			Cursor.Current = Cursors.Default;
			Bounds zBounds = new Bounds(MainForm.taskBarBounds.top, 
				MainForm.taskBarBounds.left, 
				0, 0, 
				(MainForm.taskBarBounds.right - MainForm.taskBarBounds.left), 
				(MainForm.taskBarBounds.bottom - MainForm.taskBarBounds.top));
		    zennetoPrint print = new zennetoPrint("Pick List");
		    print.StartPrinting(sw.ToString(), zBounds, true);
		}

		/// <summary>
		/// Builds the packing list of a shipped PO: the same header as the pick list, then one line
		/// per shipped range of each line item, then the shipping comment. The packing list prints
		/// in portrait, so it uses the pick list's portrait widths.
		/// </summary>
		/// <param name="po">The PO as reloaded after it was submitted</param>
		/// <param name="dealerNumber">The dealer number, left out when empty</param>
		/// <param name="comment">The shipping comment, left out when empty</param>
		/// <returns>The text to print</returns>
		public string CreatePrintText(CIP.CIPPOS.TPurchaseOrder po, string dealerNumber, string comment)
		{
			StringBuilder sw = new StringBuilder();
			int wRpLen = 43;
			// the service may leave any field out
			string text(string value) { return value == null ? string.Empty : value.Trim(); }

			if (po == null)
			{
				return string.Empty;
			}
			sw.Append("Ordered By: ");
			sw.Append(text(po.Name).PadRight(wRpLen));
			sw.Append("Order Date: ");
			sw.Append(CreateDateFromCIP(text(po.OrderDate)));
			sw.Append("\n");
			sw.Append("      Attn: ");
			sw.Append(text(po.ContactName).PadRight(wRpLen-2));
			sw.Append("Order Number: ");
			sw.Append(text(po.PONumber));
			sw.Append("\n");
			sw.Append("            " + text(po.Address1).PadRight(wRpLen));
			sw.Append("PO. Status: ");
			sw.Append(text(po.POStatus));
			sw.Append("\n");
			sw.Append("            " + text(po.Address2));
			sw.Append("\n");
			string zCsz = text(po.City) + ", " + text(po.State).PadRight(3) + Common.FormatZip(text(po.Zip));
			sw.Append("            " + zCsz);
			sw.Append("\n");
			sw.Append("            " + Common.FormatPhone(text(po.Phone)));
			sw.Append("\n");
			sw.Append("     ");
			if (text(dealerNumber) != string.Empty)
			{
				sw.Append("Dlr #: " + text(dealerNumber));
			}
			sw.Append("\n\n");
			sw.Append("Type".PadRight(38));
			sw.Append("Qty".PadRight(8));
			sw.Append("Beginning".PadRight(15));
			sw.Append("Ending".PadRight(15));
			sw.Append("\n");

			if (po.CIPPOSItems != null)
			{
				foreach (CIP.CIPPOS.TCIPPOSItem posItem in po.CIPPOSItems)
				{
					if (posItem == null || posItem.ItemsDetail == null)
					{
						continue;
					}
					foreach (CIP.CIPPOS.TItemDetail detail in posItem.ItemsDetail)
					{
						// a shipped range: SHIPPED, or with no status but a serial range; OPEN
						// placeholders and cancelled lines have no range and are left out
						if (detail == null)
						{
							continue;
						}
						string status = text(detail.DetailStatus).ToUpper();
						if (status != "SHIPPED" && !(status == string.Empty && text(detail.BeginningSerial) != string.Empty))
						{
							continue;
						}
						string type = text(posItem.Type) != string.Empty ? text(posItem.Type) : text(detail.Type);
						sw.Append(type.PadRight(5) + " - ");
						sw.Append(text(GetInventoryDescription(type)).PadRight(30));
						sw.Append(text(detail.ShippedQuantity).PadRight(8));
						sw.Append(text(detail.BeginningSerial).PadRight(15));
						sw.Append(text(detail.EndingSerial).PadRight(15));
						sw.Append("\n");
					}
				}
			}

			if (text(comment) != string.Empty)
			{
				sw.Append("\n");
				sw.Append("Shipping Comments: ");
				sw.Append(text(comment));
				sw.Append("\n");
			}
			return sw.ToString();
		}

		private void bAddLineItem_Click(object sender, EventArgs e)
		{
			ReceivePOAddItemDialog dlg = new ReceivePOAddItemDialog(false, true);
			ReceivePOAddItemDialog.ItemInformation item = new ReceivePOAddItemDialog.ItemInformation();

			dlg.OrderTypes = orderTypes;
			item.min = "10";
			item.max = "100";
			if (lvPOList.SelectedItems.Count > 0)
			{
				item.type = GetInventoryType(lvPOList.SelectedItems[0].SubItems[cPoItemDesc].Text);
			}
			dlg.ItemInfo = item;
			dlg.FormName = "Fulfill PO Add Line Item";
			dlg.ShowDialog();
			if (dlg.DialogResult == DialogResult.OK)
			{
				item = dlg.ItemInfo;
				ListViewItem zLVI = new ListViewItem();
				bool zFound = false;
				// see if exists
				foreach (ListViewItem z in lvPOList.Items)
				{
					if (z.Text == GetInventoryDescription(dlg.ItemInfo.type))
					{
						zFound = true;
					}
				}
				//LVPO Description
				zLVI.Text = GetInventoryDescription(dlg.ItemInfo.type); // description
				zLVI.SubItems.Add(CreateDateFromCIP(CreateCIPDate(DateTime.Now))); // change date
				// rule out 0 quantity issue
				if (zFound)
				{
					zLVI.SubItems.Add("");
				}
				else
				{
					zLVI.SubItems.Add(dlg.ItemInfo.quantity); // ordered qty
				}
				zLVI.SubItems.Add(dlg.ItemInfo.quantity); // filled qty
				zLVI.SubItems.Add("",Color.Gray,Color.Gray,zLVI.SubItems[cPoItemDesc].Font); // blank
				zLVI.SubItems.Add(dlg.ItemInfo.begin);  // begin serial
				zLVI.SubItems.Add(dlg.ItemInfo.end);    // end serial
				zLVI.SubItems.Add(cYes);                // filled Y/N

				if (zFound)
				{
					zLVI.SubItems.Add(cUpdate);       // po items action
				}
				else
				{
					zLVI.SubItems.Add(cInsert);       // po items action
				}
				zLVI.SubItems.Add(cInsert);           // po items detail action

				// where is the current selection?
				if (lvPOList.SelectedItems.Count == 0)
				{
					lvPOList.Items.Add(zLVI);
				}
				else if (lvPOList.SelectedItems[0].Index == lvPOList.Items.Count - 1)
				{
					lvPOList.Items.Add(zLVI);
				}
				else
				{
					lvPOList.Items.Insert(lvPOList.SelectedItems[0].Index + 1, zLVI);
				}

				// see if the order is filled
				int zOrdered = 0;
				int zTotalShipped = 0;
				ListViewItem zOrderedLVI = null;
				foreach (ListViewItem x in lvPOList.Items)
				{
					if (x.Text == zLVI.Text)
					{
						if (x.SubItems[cPoOrdQty].Text != string.Empty)
						{
							zOrderedLVI = x;
							zOrdered = Convert.ToInt32(x.SubItems[cPoOrdQty].Text);
							zTotalShipped += Convert.ToInt32(x.SubItems[cPoShpQty].Text);
						}
						else
						{
							if (zOrderedLVI == null) 
							{ 
								zOrderedLVI = x; 
								zLVI.SubItems.Add(cUpdate);       // po items detail action - insert and update
							}
							zTotalShipped += Convert.ToInt32(x.SubItems[cPoShpQty].Text);
						}
					}
				}
				// see if filled
				if (zTotalShipped >= zOrdered)
				{
					zOrderedLVI.SubItems[cPoFilled].Text = cYes;
				}
				// display ranges
				if (lvPOList.SelectedItems.Count == 0)
				{
					ShowDetails(lvPOList.Items[0].Index);
				}
				else if (lvPOList.SelectedItems[0].Index == lvPOList.Items.Count - 1)
				{
					ShowDetails(lvPOList.SelectedItems[0].Index);
				}
				else
				{
					ShowDetails(lvPOList.SelectedItems[0].Index + 1);
				}
				RunEnableRules();
			}
		}	

		private void bAddItem_Click(object sender, EventArgs e)
		{
			try
			{
				lvPOList.Enabled = false;
				if (lvPOList.SelectedItems.Count == 0)
				{
					MessageBox.Show("You must select a batch before you can add detail.", "Ship PO - Add Item", MessageBoxButtons.OK);
					return;
				}
				Cursor.Current = Cursors.WaitCursor;
				// confirm the item to add
				StringBuilder message = new StringBuilder();
				message.Append("You are about to add an item to '");
				message.Append(lvPOList.SelectedItems[0].SubItems[cPoItemDesc].Text);
				message.Append("'. Press Yes if this is what you intended.");
				dlgAddItemConfirm confirm = new dlgAddItemConfirm();
				confirm.Message = message.ToString();
				decimal orderedQty;
				decimal.TryParse(lvPOList.SelectedItems[0].SubItems[cPoOrdQty].Text, out orderedQty);
				confirm.Count = orderedQty;
				confirm.MaxCount = orderedQty;
				confirm.PackageSize = 1m;
				for (int x = 0; x < orderTypes.Length; x++)
				{
					if (orderTypes[x].Description == lvPOList.SelectedItems[0].SubItems[cPoItemDesc].Text)
					{
						confirm.PackageSize = ZennetoCnv.ToInt16(orderTypes[x].StandardPackage);
					}
				}
				DialogResult rc = confirm.ShowDialog();
				Cursor.Current = Cursors.WaitCursor;
				if (rc == DialogResult.Yes)
				{
					lvDetailList.Items.Clear();
					CIP.CIPINV.TGetInventoryBatchRequest InventoryBatch = new CIP.CIPINV.TGetInventoryBatchRequest();
					InventoryBatch.CMF = Globals.gLoginInfo.liCmf;
					InventoryBatch.OrderQuantity = confirm.Count.ToString();
					InventoryBatch.Type = GetInventoryType(lvPOList.SelectedItems[0].SubItems[cPoItemDesc].Text);
					CIP.CIPINV.TRange[] batch;
					string strTime = null;
					try
					{
						CIP.CIPINV.TResult bRes = MainForm.cipINVWebServices.GetCIPInventoryBatch(
							InventoryBatch,
							out batch,
							out strTime);
						if (bRes.Code == "0")
						{
							// fill the selected line with the first range
							if (batch.Length > 0)
							{
								lvPOList.SelectedItems[0].SubItems[cPoShpQty].Text = batch[0].RangeQty;
								lvPOList.SelectedItems[0].SubItems[cPoBegin].Text = batch[0].SerialBeginning;
								lvPOList.SelectedItems[0].SubItems[cPoEnd].Text = batch[0].SerialEnding;
								if (Convert.ToInt32(batch[0].RangeQty) < Convert.ToInt32(InventoryBatch.OrderQuantity))
								{
									lvPOList.SelectedItems[0].SubItems[cPoFilled].Text = cPartial;
								}
								else
								{
									lvPOList.SelectedItems[0].SubItems[cPoFilled].Text = cYes;
								}
								lvPOList.SelectedItems[0].SubItems[cPoItemAction].Text = cUpdate;
								lvPOList.SelectedItems[0].SubItems[cPoItemDetailAction].Text = cInsert;
							}
							int remaining = Convert.ToInt32(lvPOList.SelectedItems[0].SubItems[cPoOrdQty].Text);
							// with no range the selected line stays open, so no open line is added
							remaining -= batch.Length > 0 ? Convert.ToInt32(batch[0].RangeQty) : remaining;
							// add the other ranges below the selected line
							if (batch.Length > 1)
							{
								int insertAt = lvPOList.SelectedItems[0].Index + 1;
								for (int y = 1; y < batch.Length; y++)
								{
									ListViewItem lvi = CreateLVPOItem(GetInventoryType(lvPOList.SelectedItems[0].SubItems[cPoItemDesc].Text),
										lvPOList.SelectedItems[0].SubItems[cPoItemOrderDate].Text, "", batch[y].RangeQty,
										batch[y].SerialBeginning, batch[y].SerialEnding, "", cInsert);
									remaining -= Convert.ToInt32(batch[y].RangeQty);
									lvPOList.Items.Insert(insertAt, lvi);
									insertAt++;
								}
							}
							// add an open line for what is still missing
							if (remaining > 0)
							{
								ListViewItem openLvi = CreateLVPOItem(GetInventoryType(lvPOList.SelectedItems[0].SubItems[cPoItemDesc].Text),
									lvPOList.SelectedItems[0].SubItems[cPoItemOrderDate].Text, "", "0", "", "", cInsert, "");
								lvPOList.Items.Insert(lvPOList.SelectedItems[0].Index + batch.Length, openLvi);
							}
							UpdateCounts();
							RunEnableRules();
							Cursor.Current = Cursors.Default;
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, ex.Message, "CIM Exception", MessageBoxButtons.OK);
						return;
					}
				}
			}
			finally
			{
				lvPOList.Enabled = true;
			}
		}

		private bool CheckForOpenItems()
		{
			// Open Items logic is not valid if the total has already been backordered
			// can't count twice
			if (BackOrderPO != null)
			{
				return false;
			}
			foreach (ListViewItem x in lvPOList.Items)
			{
				if (x.SubItems[cPoFilled].Text == cNo)
				{
					return true;
				}
			}
			return false;
		}
		private void RunEnableRules()
		{
			bAddItem.Enabled = (bPOCompleted == false &&
                BackOrderPO == null && lvPOList.SelectedItems.Count > 0 &&
				lvPOList.SelectedItems[0].SubItems[cPoFilled].Text == cNo &&
				lvPOList.SelectedItems[0].SubItems[cPoOrdQty].Text != string.Empty);
			bCancelItem.Enabled = bAddItem.Enabled;
			bBackOrderItem.Enabled = CheckForOpenItems();
			bAddLineItem.Enabled = (bPOCompleted == false && BackOrderPO == null);
			bEditItem.Enabled = (bPOCompleted == false &&
				BackOrderPO == null && lvPOList.SelectedItems.Count > 0 && 
				lvPOList.SelectedItems[0].SubItems[cPoBegin].Text != string.Empty);
			bDeleteItem.Enabled = (bPOCompleted == false && BackOrderPO == null);
			bSubmit.Enabled = (bPOCompleted == false);
			tbComment.Enabled = bSubmit.Enabled;
		}

		#region "Status lookup from config"
		/// <summary>
		/// Gets the status list from the config file. Format in config file: Code-Description
		/// </summary>
		private void LoadlvStatus()
		{
			ArrayList cdList = MainForm.glob.configFile.ReadMultipleItems("/configuration/general/" + Globals.gStateCode + "/GetStatus/code/text()");
			string[] strArray = cdList.ToArray(typeof(string)) as string[];
			string[] statusline;
			foreach (string item in strArray)
			{
				statusline = item.Split('-');
				if (statusline != null)
				{
					ListViewItem lvi = new ListViewItem(statusline[1]);
					lvi.SubItems.Add(statusline[0]);
					lvi.Checked = false;
					lvStatus.Items.Add(lvi);
				}
			}
		}
		public string FindStatus(string status)
		{
			if (lvStatus == null)
			{
				lvStatus = new ListView();
				LoadlvStatus();
			}
			foreach (ListViewItem lvi in lvStatus.Items)
			{
				if (lvi.SubItems[1].Text == status)
				{
					return lvi.SubItems[0].Text;
				}
			}
			return "Unknown(" + status + ")";
		}
		#endregion

		private void bSubmit_Click(object sender, System.EventArgs e)
		{
			CIP.CIPPOS.TResult result = null;

			// check one last time to see that all items have been addressed
			if (GetPOStatus() == "OPEN") 
			{ 
				MessageBox.Show("Not all line items have been fulfilled.\nYou either need to fill all line items or \nbackorder the remaining items.");
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			try
			{
        string strTime;
        // put back order first if needed
        if (BackOrderPO != null)
				{
					CIP.CIPPOS.TCIPResult bResult;

					strTime = DateTime.Now.ToLongTimeString();
					((StatusBar)this.Parent.Parent.Parent.Controls[0]).Panels[3].Text = strTime;
					result = MainForm.cipPOSWebServices.UpdatePOCIPPOS(
            BackOrderPO,
            out bResult,
            out strTime);
					((StatusBar)this.Parent.Parent.Parent.Controls[0]).Panels[3].Text = strTime;
					// once stored, pressing Complete PO again updates this back order instead of adding another
					if (result.Code == "0")
					{
						BackOrderPO.PONumber = bResult.PONumber;
						BackOrderPO.ActionGlobal.Action = cUpdate;
					}
				}
				// see if the first one was ok
        if (Globals.gStateCode == "IN")
        {
          #region INInventoryCheck
          if (BackOrderPO == null || result.Code == "0")
          {
            CIP.CIPINV.TGetInventoryListRequest invRequest;
            invRequest = new CIP.CIPINV.TGetInventoryListRequest();
            CIP.CIPINV.TResult invResult;

            StringBuilder Message = new StringBuilder();
            CIP.Dialogs.dlgInvalidStatus dlgStatus = new CIP.Dialogs.dlgInvalidStatus();
            int check = 0;
            Message.Append("Unable to get inventory status for:");
            Message.Append("\n\n");

            for (int i = 0; i < lvPOList.Items.Count; i++)
            {
              invRequest.CMF = Globals.gLoginInfo.liCmf;
              invRequest.RangeQty = lvPOList.Items[i].SubItems[cPoShpQty].Text;
              invRequest.SerialBeginning = lvPOList.Items[i].SubItems[cPoBegin].Text;
              invRequest.SerialEnding = lvPOList.Items[i].SubItems[cPoEnd].Text;
              invRequest.Type = GetInventoryType(lvPOList.Items[i].SubItems[cPoItemDesc].Text);

              string serBeg = invRequest.SerialBeginning.Trim();
              if (serBeg != "N/A" && serBeg != "")
              {
                CIP.CIPINV.TStatus2[] statusList;
                string listTime;
                invResult =
                  MainForm.cipINVWebServices.GetCIPInventoryList(
                  invRequest,
                  out statusList,
                  out listTime);

                if (invResult.Code == "0")
                {
                  foreach (CIP.CIPINV.TStatus2 currStatus in statusList)
                  {
                    if (currStatus.Status != "A" && currStatus.Status != "V")
                    {
                      dlgStatus.AddItem(lvPOList.Items[i].SubItems[cPoItemDesc].Text,
                        currStatus.Serial,
                        FindStatus(currStatus.Status));
                      check = 1;
                    }
                  }
                }
                else
                {
                  Message.Append(lvPOList.Items[i].SubItems[cPoItemDesc].Text + ": " + lvPOList.Items[i].SubItems[cPoBegin].Text + " - " + lvPOList.Items[i].SubItems[cPoEnd].Text);
                  Message.Append("\n");
                  check = 2;
                }
              }
            }
            if (check == 1)
            {
              dlgStatus.ShowDialog();
              Cursor.Current = Cursors.Default;
              return;
            }
            if (check == 2)
            {

              MessageBox.Show(Message.ToString(), "Complete PO");
              Cursor.Current = Cursors.Default;
              return;
            }
          }
          #endregion
        }
				// now do main one
				if (BackOrderPO == null || result.Code == "0")
				{
					CIP.CIPPOS.TPurchaseOrder newPO = CreateNewPO();
					CIP.CIPPOS.TCIPResult cResult;
					strTime = DateTime.Now.ToLongTimeString();
					((StatusBar)this.Parent.Parent.Parent.Controls[0]).Panels[3].Text = strTime;
					result = MainForm.cipPOSWebServices.UpdatePOCIPPOS(newPO,
						out cResult,
            out strTime
          );
					((StatusBar)this.Parent.Parent.Parent.Controls[0]).Panels[3].Text = strTime;
					if (result.Code == "0")
					{
						GetPO(); // inform of the new data
						// print the packing slip if complete
						if (po.POStatus == "SHIPPED")
						{
							Bounds zBounds = new Bounds(MainForm.taskBarBounds.top, 
								MainForm.taskBarBounds.left, 
								0, 0, 
								(MainForm.taskBarBounds.right - MainForm.taskBarBounds.left), 
								(MainForm.taskBarBounds.bottom - MainForm.taskBarBounds.top));
							zennetoPrint zPrint = new zennetoPrint("Packing List");
							zPrint.StartPrinting(CreatePrintText(po, tbDlrNo.Text, tbComment.Text), zBounds);
						}
						bPOCompleted = true;
						RunEnableRules();
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, "CIM Exception - UpdatePOCIPPOS()", MessageBoxButtons.OK);
			}
			Cursor.Current = Cursors.Default;
		}

		private void bEditItem_Click(object sender, System.EventArgs e)
		{
			if (lvPOList.SelectedItems.Count > 0)
			{
				ReceivePOAddItemDialog dlg = new ReceivePOAddItemDialog(true, false);
			
				if(dlg != null)
				{
					if (lvPOList.Items.Count != 0 && lvPOList.SelectedItems.Count != 0)
					{
						dlg.OrderTypes = orderTypes;
						ReceivePOAddItemDialog.ItemInformation ii;
						ii = new ReceivePOAddItemDialog.ItemInformation();
						ii.quantity = lvPOList.SelectedItems[0].SubItems[cPoShpQty].Text;
						ii.type = GetInventoryType(lvPOList.SelectedItems[0].SubItems[cPoItemDesc].Text);
						ii.begin = lvPOList.SelectedItems[0].SubItems[cPoBegin].Text;
						ii.end = lvPOList.SelectedItems[0].SubItems[cPoEnd].Text;
						dlg.ItemInfo = ii;
						dlg.ShowDialog();
						if(dlg.DialogResult == DialogResult.OK)
						{
							ii = dlg.ItemInfo;
							lvPOList.SelectedItems[0].SubItems[cPoShpQty].Text = ii.quantity;
							if (lvPOList.SelectedItems[0].SubItems[cPoOrdQty].Text == "")
							{
								lvPOList.SelectedItems[0].SubItems[cPoOrdQty].Text = ii.quantity;
							}
							// don't allow ordered < shipped so update ordered if needed
							if (Convert.ToInt32(lvPOList.SelectedItems[0].SubItems[cPoOrdQty].Text) < Convert.ToInt32(ii.quantity))
							{
								lvPOList.SelectedItems[0].SubItems[cPoOrdQty].Text = ii.quantity;
							}
							lvPOList.SelectedItems[0].SubItems[cPoBegin].Text = ii.begin;
							lvPOList.SelectedItems[0].SubItems[cPoEnd].Text = ii.end;
							if (ZennetoCnv.ToInt32(lvPOList.SelectedItems[0].SubItems[cPoOrdQty].Text) != ZennetoCnv.ToInt32(lvPOList.SelectedItems[0].SubItems[cPoShpQty].Text))
							{
								lvPOList.SelectedItems[0].SubItems[cPoFilled].Text = cNo;
							}
							else
							{
								lvPOList.SelectedItems[0].SubItems[cPoFilled].Text = cYes;
							}
							// ordered==0 case
							if (ZennetoCnv.ToInt32(lvPOList.SelectedItems[0].SubItems[cPoOrdQty].Text) == 0)
							{
								lvPOList.SelectedItems[0].SubItems[cPoFilled].Text = cYes;
							}
							// set actions
							if (lvPOList.SelectedItems[0].SubItems[cPoItemAction].Text != cInsert)
							{
								lvPOList.SelectedItems[0].SubItems[cPoItemAction].Text = cUpdate;
							}
						}
					}
					UpdateCounts();
					ShowDetails(lvPOList.SelectedItems[0].Index);
				}
			}
			else
			{
				MessageBox.Show("You must select an item.");
			}
		}

		/// <summary>
		/// Gets the status of the PO based on the LVPO items
		/// </summary>
		/// <returns></returns>
		private string GetPOStatus()
		{
			string rc = "SHIPPED";
			foreach (ListViewItem l in lvPOList.Items)
			{
				if (l.SubItems[cPoFilled].Text == cNo)
				{
					rc =  "OPEN";
				}
			}
			return rc;
		}

	}
}
