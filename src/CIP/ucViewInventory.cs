/*
 * A WinForms user control that shows one company's inventory as a tree of inventory types, each
 * with status children and a count. A grid lists the serial items under the selected status.
 * GetInventory rebuilds the tree and the parallel alInvTypes list from one GetCIPInventoryStatus
 * call. tvInventory_AfterSelect then reads those two structures by node index to ask for item
 * rows. Assign and Modify Status fill updateList, which SaveChanges sends to the inventory web
 * service before it reloads the tree. Loading is deferred to a timer tick so the control paints
 * before the web calls run, and Search prints an inventory history report.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DataDynamics.Shared;
using System.Text;
using CIP.CIPCMPM;
using CIP.CIPINV;
using CIP.Dialogs;
using DataDynamics.SharpUI.Input;
using DataDynamics.SharpUI;

namespace CIP
{
	/// <summary>
	/// Shows a company's inventory and lets the user assign, update and search items.
	/// </summary>
	public class ucViewInventory : CIP.ucZENNETOBaseControl
	{
		#region Private Constants
		/// <summary>
		/// Text of the single top-level tree node. Handlers also compare a node's parent text with
		/// it to tell an inventory-type node, whose parent is the root, from a status node, whose
		/// parent is a type node.
		/// </summary>
		const string RootNode = "INVENTORY ITEMS";
		#endregion

		#region Private Member Variables
        private System.Windows.Forms.ListView lvDetail;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView tvInventory;
		private System.Windows.Forms.GroupBox gbCompInfo;
		private DataDynamics.SharpUI.Input.UiTextBox tbCompName;
		private DataDynamics.SharpUI.Input.UiTextBox tbState;
		private DataDynamics.SharpUI.Input.UiTextBox tbPhone;
		private DataDynamics.SharpUI.Input.UiTextBox tbZip;
		private DataDynamics.SharpUI.Input.UiTextBox tbCity;
		private DataDynamics.SharpUI.Input.UiTextBox tbAddress2;
		private DataDynamics.SharpUI.Input.UiTextBox tbAddress1;
		private DataDynamics.SharpUI.Input.UiLabel lPhone;
		private DataDynamics.SharpUI.Input.UiLabel lZip;
		private DataDynamics.SharpUI.Input.UiLabel lState;
		private DataDynamics.SharpUI.Input.UiLabel lCity;
		private DataDynamics.SharpUI.Input.UiLabel lAddr2;
		private DataDynamics.SharpUI.Input.UiLabel lAddr1;
		private DataDynamics.SharpUI.Input.UiLabel lName;
		/// <summary>
		/// Index of the type node under the root that SaveChanges re-expands after a reload. It is
		/// -1 when the selection was not under a type node.
		/// </summary>
		private int iTreeViewIndex = 0;
		/// <summary>
		/// Index of the selected node within its parent, recorded by SaveChanges before the tree is
		/// rebuilt. It is -1 when nothing was selected.
		/// </summary>
		private int iTreeViewChildIndex = 0;
		/// <summary>
		/// True when the company picker is shown, which is for any inventory role other than
		/// CENTRAL or CLIENT. Request builders read the combo's CMF only while this is set or the
		/// combo is visible.
		/// </summary>
		private bool bShowCompCombo = false;
		/// <summary>
		/// Holds InvType values parallel to the root's child nodes, so entry i describes type node
		/// i. Each entry's StatusArray is parallel to that type node's status children.
		/// GetInventory clears and refills this together with the tree, so the two must never be
		/// rebuilt separately.
		/// </summary>
		private ArrayList alInvTypes = new ArrayList();
		private DataDynamics.SharpUI.Input.UiButton bAssign;
		private DataDynamics.SharpUI.Input.UiButton bModify;
		private System.Windows.Forms.Panel pnlNameList;
		private DataDynamics.SharpUI.Input.UiComboBox cbCompName;
		private DataDynamics.SharpUI.Input.UiLabel uiLabel1;
		/// <summary>
		/// Pending TUpdateInventory records for the next SaveChanges call. It is cleared before
		/// each Assign or Modify batch and again after a successful save.
		/// </summary>
		private ArrayList updateList = new ArrayList();
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.Windows.Forms.ImageList ilImages;
        /// <summary>
        /// Fires once, 200 ms after Load, and runs LoadForm. The slow web calls therefore start
        /// only after the control has had a chance to draw itself.
        /// </summary>
        private Timer tmrLoadForm;
        private DataDynamics.SharpUI.Input.UiButton bSetLevels;
        private DataDynamics.SharpUI.Input.UiButton bModQty;
        private DataDynamics.SharpUI.Input.UiButton bSearch;
        private ListView lvStatus;
		/// <summary>
		/// Inventory service object created with the control.
		/// </summary>
		CIPINV.TCIPInventory cipInventory = new TCIPInventory();

		#region Public Properties
		/// <summary>
		/// Dealer information to display
		/// </summary>
		public CIP.CIPCMPM.TCompany company;
        /// <summary>
        /// Write-only setter that stores the array in the companies field.
        /// </summary>
        public CIP.CIPCMPM.TCMF[] Companies { set { companies = value; } }
		#endregion

		#region Private Properties
		/// <summary>
		/// Read-only view of the company field, which cbCompNameContextChanged fills through
		/// GetCompany.
		/// </summary>
		private TCompany Company { get{return company;} }
		#endregion

		#region CTOR
		/// <summary>
		/// CTOR
		/// </summary>
		public ucViewInventory()
		{
			///
			/// Required for Windows Form Designer support
			///
			InitializeComponent();
			// Install the column sorter right away so header clicks can sort the grid.
			// tvInventory_AfterSelect detaches it while filling rows and attaches it again
			// afterwards.
			this.lvDetail.ListViewItemSorter = TheColumnSorter;
		}
		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components such as the timer and image list are released only on an explicit
			// dispose, not during finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucViewInventory));
            this.lvDetail = new System.Windows.Forms.ListView();
            this.tvInventory = new System.Windows.Forms.TreeView();
            this.ilImages = new System.Windows.Forms.ImageList(this.components);
            this.gbCompInfo = new System.Windows.Forms.GroupBox();
            this.tbCompName = new DataDynamics.SharpUI.Input.UiTextBox();
            this.tbState = new DataDynamics.SharpUI.Input.UiTextBox();
            this.tbPhone = new DataDynamics.SharpUI.Input.UiTextBox();
            this.tbZip = new DataDynamics.SharpUI.Input.UiTextBox();
            this.tbCity = new DataDynamics.SharpUI.Input.UiTextBox();
            this.tbAddress2 = new DataDynamics.SharpUI.Input.UiTextBox();
            this.tbAddress1 = new DataDynamics.SharpUI.Input.UiTextBox();
            this.lPhone = new DataDynamics.SharpUI.Input.UiLabel();
            this.lZip = new DataDynamics.SharpUI.Input.UiLabel();
            this.lState = new DataDynamics.SharpUI.Input.UiLabel();
            this.lCity = new DataDynamics.SharpUI.Input.UiLabel();
            this.lAddr2 = new DataDynamics.SharpUI.Input.UiLabel();
            this.lAddr1 = new DataDynamics.SharpUI.Input.UiLabel();
            this.lName = new DataDynamics.SharpUI.Input.UiLabel();
            this.tmrLoadForm = new System.Windows.Forms.Timer(this.components);
            this.bAssign = new DataDynamics.SharpUI.Input.UiButton();
            this.bModify = new DataDynamics.SharpUI.Input.UiButton();
            this.pnlNameList = new System.Windows.Forms.Panel();
            this.cbCompName = new DataDynamics.SharpUI.Input.UiComboBox();
            this.uiLabel1 = new DataDynamics.SharpUI.Input.UiLabel();
            this.bSetLevels = new DataDynamics.SharpUI.Input.UiButton();
            this.bModQty = new DataDynamics.SharpUI.Input.UiButton();
            this.bSearch = new DataDynamics.SharpUI.Input.UiButton();
            this.gbCompInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lZip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAddr2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAddr1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bAssign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bModify)).BeginInit();
            this.pnlNameList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCompName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bSetLevels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bModQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // lvDetail
            // 
            this.lvDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lvDetail.FullRowSelect = true;
            this.lvDetail.GridLines = true;
            this.lvDetail.HideSelection = false;
            this.lvDetail.Location = new System.Drawing.Point(292, 192);
            this.lvDetail.Name = "lvDetail";
            this.lvDetail.Size = new System.Drawing.Size(362, 264);
            this.lvDetail.TabIndex = 134;
            this.lvDetail.UseCompatibleStateImageBehavior = false;
            this.lvDetail.View = System.Windows.Forms.View.Details;
            this.lvDetail.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvDetail_ColumnClick);
            // 
            // tvInventory
            // 
            this.tvInventory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvInventory.HideSelection = false;
            this.tvInventory.ImageIndex = 0;
            this.tvInventory.ImageList = this.ilImages;
            this.tvInventory.Location = new System.Drawing.Point(24, 192);
            this.tvInventory.Name = "tvInventory";
            this.tvInventory.SelectedImageIndex = 0;
            this.tvInventory.Size = new System.Drawing.Size(262, 264);
            this.tvInventory.TabIndex = 133;
            this.tvInventory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvInventory_AfterSelect);
            // 
            // ilImages
            // 
            this.ilImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilImages.ImageStream")));
            this.ilImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ilImages.Images.SetKeyName(0, "");
            this.ilImages.Images.SetKeyName(1, "");
            // 
            // gbCompInfo
            // 
            this.gbCompInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCompInfo.Controls.Add(this.tbCompName);
            this.gbCompInfo.Controls.Add(this.tbState);
            this.gbCompInfo.Controls.Add(this.tbPhone);
            this.gbCompInfo.Controls.Add(this.tbZip);
            this.gbCompInfo.Controls.Add(this.tbCity);
            this.gbCompInfo.Controls.Add(this.tbAddress2);
            this.gbCompInfo.Controls.Add(this.tbAddress1);
            this.gbCompInfo.Controls.Add(this.lPhone);
            this.gbCompInfo.Controls.Add(this.lZip);
            this.gbCompInfo.Controls.Add(this.lState);
            this.gbCompInfo.Controls.Add(this.lCity);
            this.gbCompInfo.Controls.Add(this.lAddr2);
            this.gbCompInfo.Controls.Add(this.lAddr1);
            this.gbCompInfo.Controls.Add(this.lName);
            this.gbCompInfo.Location = new System.Drawing.Point(24, 88);
            this.gbCompInfo.Name = "gbCompInfo";
            this.gbCompInfo.Size = new System.Drawing.Size(632, 96);
            this.gbCompInfo.TabIndex = 132;
            this.gbCompInfo.TabStop = false;
            // 
            // tbCompName
            // 
            this.tbCompName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCompName.Location = new System.Drawing.Point(128, 17);
            this.tbCompName.Name = "tbCompName";
            this.tbCompName.ReadOnly = true;
            this.tbCompName.Size = new System.Drawing.Size(176, 20);
            this.tbCompName.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbCompName.Styles")));
            this.tbCompName.TabIndex = 0;
            // 
            // tbState
            // 
            this.tbState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbState.Location = new System.Drawing.Point(376, 41);
            this.tbState.Name = "tbState";
            this.tbState.ReadOnly = true;
            this.tbState.Size = new System.Drawing.Size(48, 20);
            this.tbState.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbState.Styles")));
            this.tbState.TabIndex = 3;
            // 
            // tbPhone
            // 
            this.tbPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPhone.Location = new System.Drawing.Point(376, 65);
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.ReadOnly = true;
            this.tbPhone.Size = new System.Drawing.Size(176, 20);
            this.tbPhone.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbPhone.Styles")));
            this.tbPhone.TabIndex = 6;
            // 
            // tbZip
            // 
            this.tbZip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbZip.Location = new System.Drawing.Point(464, 41);
            this.tbZip.Name = "tbZip";
            this.tbZip.ReadOnly = true;
            this.tbZip.Size = new System.Drawing.Size(88, 20);
            this.tbZip.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbZip.Styles")));
            this.tbZip.TabIndex = 4;
            // 
            // tbCity
            // 
            this.tbCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCity.Location = new System.Drawing.Point(376, 17);
            this.tbCity.Name = "tbCity";
            this.tbCity.ReadOnly = true;
            this.tbCity.Size = new System.Drawing.Size(176, 20);
            this.tbCity.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbCity.Styles")));
            this.tbCity.TabIndex = 1;
            // 
            // tbAddress2
            // 
            this.tbAddress2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAddress2.Location = new System.Drawing.Point(128, 65);
            this.tbAddress2.Name = "tbAddress2";
            this.tbAddress2.ReadOnly = true;
            this.tbAddress2.Size = new System.Drawing.Size(176, 20);
            this.tbAddress2.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbAddress2.Styles")));
            this.tbAddress2.TabIndex = 5;
            // 
            // tbAddress1
            // 
            this.tbAddress1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAddress1.Location = new System.Drawing.Point(128, 41);
            this.tbAddress1.Name = "tbAddress1";
            this.tbAddress1.ReadOnly = true;
            this.tbAddress1.Size = new System.Drawing.Size(176, 20);
            this.tbAddress1.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("tbAddress1.Styles")));
            this.tbAddress1.TabIndex = 2;
            // 
            // lPhone
            // 
            this.lPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lPhone.Location = new System.Drawing.Point(320, 65);
            this.lPhone.Name = "lPhone";
            this.lPhone.Size = new System.Drawing.Size(48, 16);
            this.lPhone.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lPhone.Styles")));
            this.lPhone.TabIndex = 127;
            this.lPhone.Text = "Phone";
            this.lPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lZip
            // 
            this.lZip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lZip.Location = new System.Drawing.Point(424, 41);
            this.lZip.Name = "lZip";
            this.lZip.Size = new System.Drawing.Size(32, 23);
            this.lZip.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lZip.Styles")));
            this.lZip.TabIndex = 126;
            this.lZip.Text = "Zip";
            this.lZip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lState
            // 
            this.lState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lState.Location = new System.Drawing.Point(320, 41);
            this.lState.Name = "lState";
            this.lState.Size = new System.Drawing.Size(48, 16);
            this.lState.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lState.Styles")));
            this.lState.TabIndex = 125;
            this.lState.Text = "State";
            this.lState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lCity
            // 
            this.lCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lCity.Location = new System.Drawing.Point(304, 17);
            this.lCity.Name = "lCity";
            this.lCity.Size = new System.Drawing.Size(64, 16);
            this.lCity.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lCity.Styles")));
            this.lCity.TabIndex = 123;
            this.lCity.Text = "City";
            this.lCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lAddr2
            // 
            this.lAddr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lAddr2.Location = new System.Drawing.Point(56, 65);
            this.lAddr2.Name = "lAddr2";
            this.lAddr2.Size = new System.Drawing.Size(64, 16);
            this.lAddr2.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lAddr2.Styles")));
            this.lAddr2.TabIndex = 122;
            this.lAddr2.Text = "Address 2";
            this.lAddr2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lAddr1
            // 
            this.lAddr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lAddr1.Location = new System.Drawing.Point(56, 41);
            this.lAddr1.Name = "lAddr1";
            this.lAddr1.Size = new System.Drawing.Size(64, 16);
            this.lAddr1.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lAddr1.Styles")));
            this.lAddr1.TabIndex = 121;
            this.lAddr1.Text = "Address1";
            this.lAddr1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lName
            // 
            this.lName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lName.Location = new System.Drawing.Point(56, 17);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(64, 16);
            this.lName.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lName.Styles")));
            this.lName.TabIndex = 120;
            this.lName.Text = "Name";
            this.lName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tmrLoadForm
            // 
            this.tmrLoadForm.Interval = 200;
            this.tmrLoadForm.Tick += new EventHandler(this.tmrLoadForm_Tick);
            // 
            // bAssign
            // 
            this.bAssign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bAssign.ImageAlign = DataDynamics.Shared.ImageAlignment.Center;
            this.bAssign.Location = new System.Drawing.Point(352, 472);
            this.bAssign.Name = "bAssign";
            this.bAssign.Size = new System.Drawing.Size(96, 24);
            this.bAssign.TabIndex = 136;
            this.bAssign.Text = "&Assign";
            this.bAssign.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bAssign.Click += new System.EventHandler(this.bAssign_Click);
            // 
            // bModify
            // 
            this.bModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bModify.ImageAlign = DataDynamics.Shared.ImageAlignment.Center;
            this.bModify.Location = new System.Drawing.Point(552, 472);
            this.bModify.Name = "bModify";
            this.bModify.Size = new System.Drawing.Size(96, 24);
            this.bModify.TabIndex = 138;
            this.bModify.Text = "&Modify Status";
            this.bModify.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bModify.Click += new System.EventHandler(this.bModify_Click);
            // 
            // pnlNameList
            // 
            this.pnlNameList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNameList.Controls.Add(this.cbCompName);
            this.pnlNameList.Controls.Add(this.uiLabel1);
            this.pnlNameList.Location = new System.Drawing.Point(24, 48);
            this.pnlNameList.Name = "pnlNameList";
            this.pnlNameList.Size = new System.Drawing.Size(632, 40);
            this.pnlNameList.TabIndex = 131;
            // 
            // cbCompName
            // 
            this.cbCompName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCompName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCompName.Location = new System.Drawing.Point(128, 9);
            this.cbCompName.MaxDropDownItems = 8;
            this.cbCompName.Name = "cbCompName";
            this.cbCompName.Size = new System.Drawing.Size(424, 20);
            this.cbCompName.TabIndex = 130;
            this.cbCompName.CloseUp += new System.EventHandler(this.cbCompName_CloseUp);
            // 
            // uiLabel1
            // 
            this.uiLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uiLabel1.Location = new System.Drawing.Point(56, 9);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(64, 16);
            this.uiLabel1.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("uiLabel1.Styles")));
            this.uiLabel1.TabIndex = 128;
            this.uiLabel1.Text = "Name";
            this.uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bSetLevels
            // 
            this.bSetLevels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bSetLevels.ImageAlign = DataDynamics.Shared.ImageAlignment.Center;
            this.bSetLevels.Location = new System.Drawing.Point(248, 472);
            this.bSetLevels.Name = "bSetLevels";
            this.bSetLevels.Size = new System.Drawing.Size(96, 24);
            this.bSetLevels.TabIndex = 135;
            this.bSetLevels.Text = "&Set Levels";
            this.bSetLevels.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bSetLevels.Click += new System.EventHandler(this.bSetLevels_Click);
            // 
            // bModQty
            // 
            this.bModQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bModQty.ImageAlign = DataDynamics.Shared.ImageAlignment.Center;
            this.bModQty.Location = new System.Drawing.Point(454, 472);
            this.bModQty.Name = "bModQty";
            this.bModQty.Size = new System.Drawing.Size(96, 24);
            this.bModQty.TabIndex = 137;
            this.bModQty.Text = "Modify &Qty";
            this.bModQty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bModQty.Click += new System.EventHandler(this.bModQty_Click);
            // 
            // bSearch
            // 
            this.bSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bSearch.ImageAlign = DataDynamics.Shared.ImageAlignment.Center;
            this.bSearch.Location = new System.Drawing.Point(146, 472);
            this.bSearch.Name = "bSearch";
            this.bSearch.Size = new System.Drawing.Size(96, 24);
            this.bSearch.TabIndex = 139;
            this.bSearch.Text = "S&earch";
            this.bSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bSearch.Click += new System.EventHandler(this.bSearch_Click);
            // 
            // ucViewInventory
            // 
            this.Controls.Add(this.bSearch);
            this.Controls.Add(this.bModQty);
            this.Controls.Add(this.bSetLevels);
            this.Controls.Add(this.pnlNameList);
            this.Controls.Add(this.bAssign);
            this.Controls.Add(this.bModify);
            this.Controls.Add(this.gbCompInfo);
            this.Controls.Add(this.tvInventory);
            this.Controls.Add(this.lvDetail);
            this.Name = "ucViewInventory";
            this.Load += new System.EventHandler(this.ucViewInventory_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ucViewInventory_Paint);
            this.Controls.SetChildIndex(this.lvDetail, 0);
            this.Controls.SetChildIndex(this.tvInventory, 0);
            this.Controls.SetChildIndex(this.gbCompInfo, 0);
            this.Controls.SetChildIndex(this.bModify, 0);
            this.Controls.SetChildIndex(this.bAssign, 0);
            this.Controls.SetChildIndex(this.pnlNameList, 0);
            this.Controls.SetChildIndex(this.bSetLevels, 0);
            this.Controls.SetChildIndex(this.bModQty, 0);
            this.Controls.SetChildIndex(this.bSearch, 0);
            this.gbCompInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbCompName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lZip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAddr2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAddr1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bAssign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bModify)).EndInit();
            this.pnlNameList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbCompName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bSetLevels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bModQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bSearch)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Private helper method to save changes to inventory level.
		/// </summary>
		private bool SaveChanges(object sender, EventArgs e)
		{
			// Stays false unless the service returns code "0". A failed save therefore reports
			// false without showing a message.
			bool bSuccess = false;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Record where the user was in the tree, because GetInventory below clears and
			// rebuilds every node.
			if(this.tvInventory.SelectedNode !=  null)
				this.iTreeViewChildIndex = this.tvInventory.SelectedNode.Index; 
			else
				this.iTreeViewChildIndex = -1;
			// When the parent is a type node rather than the root, keep its index so the same type
			// can be expanded again after the reload.
			if(this.tvInventory.SelectedNode.Parent.Text != null && this.tvInventory.SelectedNode.Parent.Text != RootNode) 
				this.iTreeViewIndex = this.tvInventory.SelectedNode.Parent.Index; 
			else
				this.iTreeViewIndex = -1;
			// Convert the queued ArrayList into the typed array that UpdateCIPInventory takes. All
			// records queued by the caller go in a single call.
			TUpdateInventory[] tInventory = updateList.ToArray(typeof(CIPINV.TUpdateInventory)) as TUpdateInventory[];
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				CIPINV.TResult tResult = MainForm.cipINVWebServices.UpdateCIPInventory(tInventory);
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// Code "0" is the service's success code. Any other code leaves updateList intact
				// and the tree unchanged.
				if (tResult.Code == "0")
				{
					// Empty the queue before reloading so a later batch starts clean.
					updateList.Clear();
					bSuccess = true;
					System.Windows.Forms.Application.DoEvents();
					// Rebuild the tree so the counts show the saved changes. This also clears the
					// item grid.
					GetInventory();
					// Reopen the type node the user was working in. Its index is still valid only
					// if the reload returns the types in the same order.
					if(this.iTreeViewIndex > -1)
						this.tvInventory.Nodes[0].Nodes[this.iTreeViewIndex].Expand();
				}
			}
			catch(System.Exception ee)
			{
				// The exception message and inner exception are shown, and the method returns
				// false without resetting the cursor.
				System.Windows.Forms.MessageBox.Show(this,
					ee.Message  + "\n" + ee.InnerException, "CIM Exception - SaveChanges",
					System.Windows.Forms.MessageBoxButtons.OK);    
				return false;
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			return bSuccess;
		}

		/// <summary>
		/// Loads the location names the current company can assign items to, for the Assign dialog.
		/// It returns true with a string array on code "0". Otherwise it returns false with
		/// arLocations null. Exceptions are not caught here; only the cursor is restored.
		/// </summary>
		private bool GetLocations(out string[] arLocations)
		{
			bool bSuccess = false;
			arLocations = null;
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				ArrayList al = new ArrayList();
				TLocations[] tLocations;
				// Default to the logged-in company's CMF. It is replaced by the combo's item data
				// when a company is picked in a visible combo.
				string cmf = Globals.gLoginInfo.liCmf;

                if (cbCompName.Visible && cbCompName.SelectedIndex > -1)
                    cmf = ZennetoCnv.ToString(cbCompName.SelectedItem.ItemData);

                // A null conversion result sends the request back to the login CMF.
                if(ZennetoCnv.ToString(cmf) == null)
                    cmf = Globals.gLoginInfo.liCmf;

                CIPCMPM.TResult tResult = MainForm.cipCMPMWebServices.CMPMGetLocations(cmf, out tLocations);
				if(tResult.Code == "0")
				{
					bSuccess = true;
					foreach(TLocations t in tLocations)
						al.Add(t.Location);
					// Keep only the Location text of each returned record, in service order.
					arLocations = al.ToArray(typeof(string)) as string[];
				}
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			return bSuccess;
		}

		/// <summary>
		/// Private helper method to load the inventory types and their status counts under the root node
		/// </summary>
		internal bool GetInventory()
		{
			// The tree, item grid and alInvTypes are cleared before the call. A failed or throwing
			// request therefore leaves them empty rather than stale.
			bool bSuccess = false;
			TreeNode tvNode = null;
			this.lvDetail.Items.Clear();
			this.tvInventory.Nodes.Clear();
			this.alInvTypes.Clear();
			

			TGetInventoryStatusRequest tInventoryRequest = new TGetInventoryStatusRequest();
			TStatusCount[] tStatusCount = null;
			TStatusItem[] tStatusItem = null;
            if (cbCompName.Visible && this.cbCompName.SelectedIndex > -1)
                tInventoryRequest.CMF = ZennetoCnv.ToString(this.cbCompName.SelectedItem.ItemData);

            if(ZennetoCnv.ToString(tInventoryRequest.CMF) == null)
                tInventoryRequest.CMF = Globals.gLoginInfo.liCmf;

			// FANDI and REMOTETITLECLERK users only see inventory at their own location, so the
			// request is narrowed to it.
			if(Globals.gLoginInfo.liRole == "FANDI" || Globals.gLoginInfo.liRole == "REMOTETITLECLERK")
				tInventoryRequest.Location = Globals.gLoginInfo.liLocation;

			try
			{
				// Panel 3 of the status bar three parents up shows the local time before the call.
				// It is then overwritten with the time string the service returns.
				string tTime = System.DateTime.Now.ToLongTimeString();
				((System.Windows.Forms.StatusBar)this.Parent.Parent.Parent.Controls[0]).Panels[3].Text = tTime;
                CIPINV.TResult tResult = MainForm.cipINVWebServices.GetCIPInventoryStatus(tInventoryRequest, out tStatusCount, out tStatusItem, out tTime);
				((System.Windows.Forms.StatusBar)this.Parent.Parent.Parent.Controls[0]).Panels[3].Text = tTime;
				if (tResult.Code == "0")
				{
					bSuccess = true;
					// The root is always Nodes[0], and every type node is added under it.
					this.tvInventory.Nodes.Add(RootNode);
					string strType = string.Empty; 
					// The loop starts a new type node only when Type differs from the previous
					// record's Type. Records for one type must arrive next to each other: an A, A,
					// B, A sequence yields three type nodes and three alInvTypes entries.
					foreach(TStatusCount tStat in tStatusCount ?? new TStatusCount[0])
					{
						if(tStatusCount != null)
						{
							if(strType != tStat.Type)
							{
								tvNode = new TreeNode(tStat.TypeDescription);
							
								// Status "V" marks a type whose label also shows its min/max
								// levels. BuildInvTypeStr adds them only for roles that may set
								// levels and only when a level is non-zero.
								if(tStat.Status == "V")
								{
									// Individual serialized type with min/max levels
									tvNode.Text = BuildInvTypeStr(tStat.TypeDescription, tStat.Min, tStat.Max);
								}
								else
								{
									tvNode.Text = tStat.TypeDescription;
								}
								// Status child label, for example "     Available (12)". Images 0
								// and 1 are its normal and selected icons.
								TreeNode tvSubNode = new TreeNode("     " + tStat.StatusDescription + " (" + tStat.Counts.ToString() + ")", 0, 1);
								tvNode.Nodes.Add(tvSubNode);
								this.tvInventory.Nodes[0].Nodes.Add(tvNode);
								// InvType fields are assigned on an unconstructed local, which C#
								// allows only for a struct. alInvTypes therefore holds boxed
								// copies.
								InvType invType;
								invType.TypeDescription = tStat.TypeDescription;
								invType.TypeCode = tStat.Type;
								// StatusArray starts with this record's status code, so index 0
								// lines up with the first status child.
								invType.StatusArray = new ArrayList{tStat.Status};
								alInvTypes.Add(invType);
							}
							else
							{
								// Different Status but the same type code
								if(tStat.Status == "V")
								{
									// Individual serialized type with min/max levels
									tvNode.Text = BuildInvTypeStr(tStat.TypeDescription, tStat.Min, tStat.Max);
								}
								TreeNode tvSubNode = new TreeNode("     " + tStat.StatusDescription + " (" + tStat.Counts.ToString() + ")", 0, 1);
								// The same type continues, so the status goes under the last type
								// node added, and its code goes into the matching alInvTypes
								// entry.
								this.tvInventory.Nodes[0].Nodes[this.tvInventory.Nodes[0].Nodes.Count - 1].Nodes.Add(tvSubNode);
								((InvType)alInvTypes[this.tvInventory.Nodes[0].Nodes.Count - 1]).StatusArray.Add(tStat.Status);
							}
							// Remember this record's type so the next record can tell whether it
							// starts a new group.
							strType = tStat.Type; 
						}
					}
					// Only the root is expanded, so the type nodes are visible but their statuses
					// stay collapsed.
					this.tvInventory.Nodes[0].Expand();
				}
			}
			catch(System.Exception ee)
			{
				System.Windows.Forms.MessageBox.Show(this,
					ee.Message  + "\n" + ee.InnerException, "CIM Exception - GetInventory(()",
					System.Windows.Forms.MessageBoxButtons.OK);    
			}
			return bSuccess;
		}

		/// <summary>
		/// Occurs when form is loaded
		/// </summary>
		private void ucViewInventory_Load(object sender, System.EventArgs e)
		{
			// Skip all setup while the application is shutting down.
			if (!MainForm.appShutdown){
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				lTitle.Text = null;
				// Grid columns in order are index, serial, received date and location. Handlers
				// read SubItems[1] as the serial and SubItems[3] as the location, so the order
				// must not change.
				lvDetail.Columns.Add(cNo, 55, System.Windows.Forms.HorizontalAlignment.Left); // 55
				lvDetail.Columns.Add("Serial", 85, System.Windows.Forms.HorizontalAlignment.Left);  // 85
				lvDetail.Columns.Add("Date Received", 85, System.Windows.Forms.HorizontalAlignment.Left);  // 85
				ColumnHeader ch = lvDetail.Columns.Add("Location", 55, System.Windows.Forms.HorizontalAlignment.Left);
				// A width of -2 makes WinForms auto-size the last column to fill the rest of the
				// grid.
				ch.Width = -2;

				// Show the logged-in company's details first. cbCompNameContextChanged replaces
				// them when another company is chosen.
				this.tbCompName.Text = Globals.gLoginInfo.liCompName;
				this.tbAddress1.Text = Globals.gLoginInfo.liAddress1;
				this.tbCity.Text = Globals.gLoginInfo.liCity;
				this.tbState.Text = Globals.gLoginInfo.liState;
				this.tbZip.Text = Common.FormatZip(Globals.gLoginInfo.liZip);
				this.tbPhone.Text = Common.FormatPhone(Globals.gLoginInfo.liPhone);
				this.tbAddress2.Text = Globals.gLoginInfo.liAddress2;

				// Central and client inventory roles see only their own company. Every other role
				// gets the company picker.
				this.bShowCompCombo = (Globals.gLoginInfo.liInventoryRole != "CENTRAL" && Globals.gLoginInfo.liInventoryRole != "CLIENT");
				this.pnlNameList.Visible = bShowCompCombo;

				// Start the one-shot timer so LoadForm runs after this Load handler returns and
				// the control has painted.
				this.tmrLoadForm.Enabled = true;

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Occurs when column selected to sort by
		/// </summary>
		private void lvDetail_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Sorting column
			if (lvDetail.Sorting != System.Windows.Forms.SortOrder.Ascending)
			{
				// The first click after a fresh load, when Sorting is None, sorts ascending. Each
				// later click flips the direction, whatever column is clicked.
				lvDetail.Sorting = System.Windows.Forms.SortOrder.Ascending;
			}
			else
			{
				lvDetail.Sorting = System.Windows.Forms.SortOrder.Descending;
			}
			// The sorter receives the same order and the clicked column before Sort runs.
			TheColumnSorter.Order = lvDetail.Sorting;
			TheColumnSorter.SortColumn = e.Column;
			lvDetail.Sort();
		}

		/// <summary>
		/// private helper function to enable/disable controls based on role and inventory role
		/// </summary>
		private void RunEnableRules()
		{
			// Manage Assign & Set Levels button
			bool bEnable = ((Globals.gLoginInfo.liInventoryRole == "CLIENT" || Globals.gLoginInfo.liInventoryRole == "CENTRAL") && Globals.gLoginInfo.liRole == "TITLECLERK");
			// Assign and Set Levels need a CLIENT or CENTRAL inventory role combined with the
			// TITLECLERK role.
			this.bAssign.Enabled = bEnable;
			this.bSetLevels.Enabled = bEnable;
			// Modify Qty is allowed for those users and also for warehouse users. Modify Status
			// and Search are not changed here.
			bEnable = (bEnable || (Globals.gLoginInfo.liInventoryRole == "WAREHOUSE" && Globals.gLoginInfo.liRole == "WAREHOUSE"));
			this.bModQty.Enabled = bEnable;
		}

		/// <summary>
		/// Private helper method to load data when dealer name selected
		/// </summary>
		private void cbCompNameContextChanged()
		{
			// Repaints the control several times so the closed dropdown is redrawn before the
			// blocking calls below.
			for(int i=0; i<10; i++)
				this.Refresh();

			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				this.cbCompName.Refresh();
				// Disable the whole control while the company and inventory load, so no other
				// handler runs against a half-built tree.
				this.Enabled = false;

				string strCMF = string.Empty;
				this.Refresh();
                // Use the selected company's CMF when the picker is in use. Otherwise, or when the
                // conversion yields null, fall back to the login CMF.
                if (this.bShowCompCombo && this.cbCompName.SelectedIndex > -1)
                    strCMF = ZennetoCnv.ToString(this.cbCompName.SelectedItem.ItemData.ToString());

                if (ZennetoCnv.ToString(strCMF) == null)
                    strCMF = Globals.gLoginInfo.liCmf;

				// The inventory reloads only when the company lookup succeeds. On failure the old
				// details and tree stay on screen.
				if (GetCompany(strCMF, out company))
				{
					tbCompName.Text = company.Name;
					tbAddress1.Text = company.Address1;
					tbCity.Text = company.City;
					tbState.Text = company.State;
					tbZip.Text = Common.FormatZip(company.Zip);
					tbPhone.Text = Common.FormatPhone(company.Phone);
					tbAddress2.Text = company.Address2;

					this.Refresh();
					// Let pending paint messages run so the new company details show before the
					// inventory call blocks the UI thread.
					System.Windows.Forms.Application.DoEvents();
					GetInventory();
				}
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				this.Enabled = true;
			}
			catch(System.Exception ee)
			{
				// Re-enable the control before showing the error so the user is not left with a
				// disabled control.
				this.Enabled = true;
				System.Windows.Forms.MessageBox.Show(this,
					ee.Message  + "\n" + ee.InnerException, "CIM Exception - SelectedIndexChanged",
					System.Windows.Forms.MessageBoxButtons.OK);    
			}
		}
		
		#region Private Event Handlers
		/// <summary>
		/// Occurs when dealer name selection changes
		/// </summary>
		private void cbCompName_CloseUp(object sender, System.EventArgs e)
		{
			// Reacts when the dropdown closes, not on each index change, so browsing the list does
			// not start a reload.
			cbCompNameContextChanged();

		}

		/// <summary>
		///  Occurs when Assign button pressed. Let the user to change the inventory location
		/// </summary>
		private void bAssign_Click(object sender, System.EventArgs e)
		{
			// The selected tree node must be a status node. Its parent's index picks the type code
			// from alInvTypes.
			if(lvDetail.SelectedItems.Count > 0)
			{
				updateList.Clear();
                // SaveChanges recomputes this index from the current selection before it uses it.
                iTreeViewIndex = tvInventory.SelectedNode.Index;
				string strType = ((InvType)alInvTypes[this.tvInventory.SelectedNode.Parent.Index]).TypeCode; 
				TUpdateInventory tInventory;
				string[] arLocations = null;
				ChangeInventoryLocationDialog dlg = new ChangeInventoryLocationDialog();
                // If the location list cannot be loaded, nothing is shown or changed.
                if (GetLocations(out arLocations))
				{
					dlg.Locations = arLocations;
					dlg.ShowDialog();
					if(dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						String newLocation = dlg.newLocation;
						if (lvDetail.SelectedItems.Count > 0)
						{
							foreach (int itemindex in lvDetail.SelectedIndices)
							{
								// The new location is written into the grid right away.
								// SaveChanges reloads the tree on success, which clears the grid.
								lvDetail.Items[itemindex].SubItems[3].Text = newLocation;

								tInventory = new TUpdateInventory();
								System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                                // Each record's CMF comes from the picked company, or from the
                                // login CMF when none is picked.
                                if (bShowCompCombo && (cbCompName.SelectedIndex > -1))
                                    tInventory.CMF = ZennetoCnv.ToString(this.cbCompName.SelectedItem.ItemData.ToString());

                                if (ZennetoCnv.ToString(tInventory.CMF) == null)
                                    tInventory.CMF = Globals.gLoginInfo.liCmf;

								tInventory.State			= Globals.gStateCode;
								// SubItems[1] is the serial column added in the Load handler.
								tInventory.Serial			= lvDetail.Items[itemindex].SubItems[1].Text;
								tInventory.Type				= strType;
								// In debug mode a message box shows each item's serial and type
								// before it is queued.
								if(Globals.gLoginInfo.liDebug)
								{
									System.Windows.Forms.MessageBox.Show("Serial: " + tInventory.Serial.ToString() + 
										"\n\rType: " + tInventory.Type.ToString());
								}
								tInventory.Location			= newLocation;
								updateList.Add(tInventory);
								System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
							}
						}
						// All selected items go to the service in one batch. The boolean result is
						// not checked here.
						SaveChanges(sender, e);

					}
				}
			}
			else
				System.Windows.Forms.MessageBox.Show("You must select an item.");
		}

		/// <summary>
		///  Occurs when Modify button pressed. Let the user change the inventory status
		/// </summary>
		private void bModify_Click(object sender, System.EventArgs e)
		{
			// An item must be selected in the grid, and the tree selection must be a status node
			// whose parent is a type node.
			if(lvDetail.SelectedItems.Count > 0)
			{
				updateList.Clear();
				ChangeInventoryStatusDialog dlg = new ChangeInventoryStatusDialog();
				dlg.ShowDialog();
				if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					// Only the first space-separated word of the dialog's value is used as the
					// status code. For example, "XX Some Status" gives "XX".
					string newStatus = dlg.StatusValue.Split(' ')[0];

					if(lvDetail.SelectedItems.Count > 0)
					{
						for(int i = 0; i < lvDetail.SelectedItems.Count; i++)
						{
							string strType		= ((InvType)alInvTypes[this.tvInventory.SelectedNode.Parent.Index]).TypeCode; 
							// The old status is the code at the selected status node's position in
							// its type's StatusArray. This relies on the two staying parallel.
							string strOldStatus	= ((InvType)alInvTypes[this.tvInventory.SelectedNode.Parent.Index]).StatusArray[this.tvInventory.SelectedNode.Index].ToString(); 
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
							CIPINV.TUpdateInventory tInventory = new CIPINV.TUpdateInventory();
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            if (bShowCompCombo && this.cbCompName.SelectedIndex > -1)
                                tInventory.CMF = ZennetoCnv.ToString(this.cbCompName.SelectedItem.ItemData.ToString());

                            if (ZennetoCnv.ToString(tInventory.CMF) == null)
                                tInventory.CMF = Globals.gLoginInfo.liCmf;

							tInventory.State			= Globals.gStateCode;
							tInventory.Serial			= lvDetail.SelectedItems[i].SubItems[1].Text;
							tInventory.Type				= strType;
							tInventory.NewStatus		= newStatus;
							tInventory.OldStatus		= strOldStatus;
							// The location is kept from the grid row, so only the status changes.
							tInventory.Location			= lvDetail.SelectedItems[i].SubItems[3].Text;
							updateList.Add(tInventory);
						}
					}
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					// One batch is sent for every selected row, then the tree reloads on success.
					SaveChanges(sender, e);
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
			}
			else
				System.Windows.Forms.MessageBox.Show("You must select an item.");
		}

		/// <summary>
		///  Occurs when the node selection changes in the inventory tree view: refresh the listview
		/// </summary>
		private void tvInventory_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Ignore selection events during shutdown, and ignore the root, which has no type or
			// status.
			if (!MainForm.appShutdown){
				if(tvInventory.SelectedNode.Text == RootNode)
					return;

				string strType = string.Empty;
				string strStatus = string.Empty;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				this.tvInventory.Enabled = false;
				try
				{
					// A type node yields only a type code, and a status node yields both its type
					// and its status code.
					if (tvInventory.SelectedNode.Parent.Text == RootNode)
					{
						if(Globals.gLoginInfo.liDebug)
							System.Windows.Forms.MessageBox.Show(((InvType)alInvTypes[this.tvInventory.SelectedNode.Index]).TypeCode);
						strType = ((InvType)alInvTypes[this.tvInventory.SelectedNode.Index]).TypeCode;
					}
					else
					{
						if(Globals.gLoginInfo.liDebug)
							System.Windows.Forms.MessageBox.Show(((InvType)alInvTypes[this.tvInventory.SelectedNode.Parent.Index]).StatusArray[this.tvInventory.SelectedNode.Index].ToString());
						strStatus = ((InvType)alInvTypes[this.tvInventory.SelectedNode.Parent.Index]).StatusArray[this.tvInventory.SelectedNode.Index].ToString(); 
						strType = ((InvType)alInvTypes[this.tvInventory.SelectedNode.Parent.Index]).TypeCode;
					}
					// Clear sorting and rows before loading, so any earlier sort order is dropped.
					this.lvDetail.Sorting = System.Windows.Forms.SortOrder.None;
					this.lvDetail.Items.Clear();
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					CIPINV.TGetInventoryStatusRequest tInventoryRequest = new CIPINV.TGetInventoryStatusRequest();
                    if (this.cbCompName.Visible && (this.cbCompName.SelectedIndex > -1))
                        tInventoryRequest.CMF = ZennetoCnv.ToString(this.cbCompName.SelectedItem.ItemData.ToString());

                    if (ZennetoCnv.ToString(tInventoryRequest.CMF) == null)
                        tInventoryRequest.CMF = Globals.gLoginInfo.liCmf;

					// Use the same location restriction as GetInventory for FANDI and
					// REMOTETITLECLERK users.
					if(Globals.gLoginInfo.liRole == "FANDI" || Globals.gLoginInfo.liRole == "REMOTETITLECLERK")
						tInventoryRequest.Location = Globals.gLoginInfo.liLocation;

					tInventoryRequest.Type		= strType;
					tInventoryRequest.Status	= strStatus;

					CIPINV.TStatusCount[] tStatusCount = null;
					CIPINV.TStatusItem[] tStatusItem = null;
					// Only a status node produces a request. Selecting a type node just leaves the
					// grid empty.
					if(tInventoryRequest.Status != string.Empty)
					{
						string tTime = System.DateTime.Now.ToLongTimeString();
						((System.Windows.Forms.StatusBar)this.Parent.Parent.Parent.Controls[0]).Panels[3].Text = tTime;
						System.Windows.Forms.Application.DoEvents();
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
		
						CIPINV.TResult tResult = MainForm.cipINVWebServices.GetCIPInventoryStatus(tInventoryRequest, out tStatusCount, out tStatusItem, out tTime);
						((System.Windows.Forms.StatusBar)this.Parent.Parent.Parent.Controls[0]).Panels[3].Text = tTime;
						if (tResult.Code == "0")
						{
							// Detach the sorter while adding rows so the grid is not re-sorted
							// after every insert. It is attached again below.
							lvDetail.ListViewItemSorter = null;
                            if (tStatusItem != null)
                            {
                                foreach (CIPINV.TStatusItem t in tStatusItem)
                                {

                                    ListViewItem lvItem = new ListViewItem(t.Index);
                                    lvItem.SubItems.Add(t.Serial);
                                    // The received date goes through CreateDateFromCIP before it
                                    // is shown in the third column.
                                    lvItem.SubItems.Add(CreateDateFromCIP(t.ReceiveDate));
                                    lvItem.SubItems.Add(t.Location);
                                    lvDetail.Items.Add(lvItem);
                                }
                            }
							lvDetail.ListViewItemSorter = TheColumnSorter;
							// Preselect the first row so Assign and Modify Status have a target
							// right away.
							if(lvDetail.Items.Count > 0)
								lvDetail.Items[0].Selected = true;
						}
					}
				}
				finally
				{
					// the tree is usable again whatever the lookup did
					this.tvInventory.Enabled = true;
				}
				// The cursor is reset only after the try block completes. An exception leaves the
				// tree enabled but skips this line.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		///  Create company combo box
		/// </summary>
		private void LoadForm()
		{
			// The control stays disabled until the company list and inventory are loaded. The
			// finally block re-enables it even when a call throws.
			this.Enabled = false;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				// Roles without the picker skip the company list and load their own inventory
				// directly.
				if (this.bShowCompCombo)
				{
					TCMF[] tCMF = null;
					if(GetCompanies(out tCMF))
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						if(tCMF != null && tCMF.Length > 0)
						{
							foreach (TCMF t in tCMF)
							{
								if (t.CMF != null && t.Name != null)
								{
									// Each entry's item data is the CMF. Its text combines the
									// name, dealer number, CMF and a status description from
									// Common.GetCompanyStatus. Entries missing a CMF or name are
									// skipped.
									this.cbCompName.Items.Add(t.CMF, t.Name + " (" + t.DealerNumber + ") - " + t.CMF + ": " + Common.GetCompanyStatus(t.Status));
								}

							}
							this.cbCompName.Items.Sort(System.Windows.Forms.SortOrder.Ascending);
							// Try to select the login company by its CMF value.
							this.cbCompName.SelectedValue = Globals.gLoginInfo.liCmf;
							// If the login company is not in the list, the first sorted entry is
							// selected and its details and inventory are loaded.
							if(this.cbCompName.SelectedValue == null)
							{
								this.cbCompName.SelectedIndex = 0;
								this.cbCompNameContextChanged();
							}
						}
						else
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						// The inventory loads here whenever GetCompanies succeeds, including after
						// the fallback path above has already loaded it.
						this.GetInventory();
					}
				}
				else
					this.GetInventory();
				// Buttons are enabled or disabled only after loading finishes, based on the login
				// roles.
				this.RunEnableRules();
			}
			finally
			{
			this.Enabled = true;
			}
		}

		/// <summary>
		/// occur when timer ticks: load form to have paint of its own
		/// </summary>
		private void tmrLoadForm_Tick(object sender, System.EventArgs e)
		{
			// Stop the timer first so the load runs only once.
			this.tmrLoadForm.Enabled = false;
			this.Enabled = false;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				LoadForm();
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				this.Enabled = true;
			}
		}

		#endregion

		#region Private Helper Methods

		/// <summary>
		/// Format inventory type and minimum, maximum values
		/// </summary>
		private string BuildInvTypeStr(string InvType, string Min, string Max)
		{
			// Levels are shown only to users who may set them, using the same role test as
			// RunEnableRules. For example, "Plates", "5", "20" gives "Plates ( Min [5], Max [20]
			// )". With both levels "0" the bare type text is returned.
			bool bShowLevels = ((Globals.gLoginInfo.liInventoryRole == "CLIENT" || Globals.gLoginInfo.liInventoryRole == "CENTRAL") && Globals.gLoginInfo.liRole == "TITLECLERK");
			if(bShowLevels)
				if(Min != "0" || Max != "0")
					return InvType + " ( Min [" + Min + "], Max [" + Max + "] )";
			return InvType;
		}

		/// <summary>
		/// Retrieve minimum and maximum values from inventory type
		/// </summary>
		private void GetMinMax(string InvTypeStr, ref string Min, ref string Max)
		{
			int iStart = 0;
			int iEnd = 0;
			try
			{
				// Reverses BuildInvTypeStr. With no '[' the levels are both "0". Otherwise Min is
				// the text inside the first brackets and Max the text inside the next pair, so
				// "Plates ( Min [5], Max [20] )" yields "5" and "20".
				iStart = StrUtils.Pos(1, InvTypeStr, '[');
				if (iStart == -1)
				{
					Min = "0";
					Max = "0";
				}
				else
				{
					iEnd = StrUtils.Pos(iStart + 1, InvTypeStr, ']');
					Min = InvTypeStr.Substring(iStart + 1, iEnd - ( iStart + 1));
					iStart = StrUtils.Pos(iStart + 1, InvTypeStr, '[');
					iEnd = StrUtils.Pos(iStart + 1, InvTypeStr, ']');
					Max = InvTypeStr.Substring(iStart + 1, iEnd - ( iStart + 1));
				}
			}
            catch
            {
				// A label with an unmatched bracket raises a Substring error. It is reported here,
				// and Min and Max keep whatever they held.
				System.Windows.Forms.MessageBox.Show("Min, Max value parse failed.");
			}
		}

		/// <summary>
		/// Get inventory type from TreeNode
		/// </summary>
		private string GetInvType(TreeNode InvNode)
		{
			// The node must be a type node directly under the root, because its index is used
			// straight into alInvTypes.
			return ((InvType)alInvTypes[InvNode.Index]).TypeCode;
		}

		/// <summary>
		/// Get inventory type name from TreeNode
		/// </summary>
		private string GetInvTypeDesc(TreeNode InvNode)
		{
			// Strips the level suffix from a type label by cutting at the first '('. A label with
			// no '(' is returned whole.
			int iPos = StrUtils.Pos(1, InvNode.Text, '(');
			if(iPos == -1)
				return InvNode.Text;
			return StrUtils.Left(InvNode.Text, StrUtils.Pos(1, InvNode.Text, '('));
		}

		#endregion

		/// <summary>
		/// Occurs when set level button pressed: Open dialog to get user's input
		/// </summary>
		private void bSetLevels_Click(object sender, System.EventArgs e)
		{
			try
			{
				string Min = string.Empty;
				string Max = string.Empty;
				// Levels are set per type, so a type node whose parent is the root must be
				// selected.
				if(this.tvInventory.Nodes.Count > 0 && this.tvInventory.SelectedNode != null &&
					this.tvInventory.SelectedNode.Parent != null && 
					this.tvInventory.SelectedNode.Parent.Text == RootNode)
				{
					dlgMinMaxLevels dlg = new dlgMinMaxLevels();
					// The dialog is pre-filled from the levels shown in the node's own label.
					this.GetMinMax(this.tvInventory.SelectedNode.Text, ref Min, ref Max);
					dlg.Min = Min;
					dlg.Max = Max;
					dlg.ShowDialog();
					if(dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						CIPINV.TUpdateInventoryLevelsRequest tMinMaxRequest = new CIPINV.TUpdateInventoryLevelsRequest(); 
						tMinMaxRequest.CIPInventoryLevels = new CIPINV.TInventoryLevel[1];
						tMinMaxRequest.CIPInventoryLevels[0] = new CIPINV.TInventoryLevel();

						// The level record uses the login CMF and location, not the company picked
						// in the combo.
						tMinMaxRequest.CIPInventoryLevels[0].CMF		= Globals.gLoginInfo.liCmf;
						tMinMaxRequest.CIPInventoryLevels[0].State		= Globals.gStateCode;
						tMinMaxRequest.CIPInventoryLevels[0].Location	= Globals.gLoginInfo.liLocation;
						tMinMaxRequest.CIPInventoryLevels[0].Type		= GetInvType(this.tvInventory.SelectedNode);
						tMinMaxRequest.CIPInventoryLevels[0].MinLevel	= dlg.Min;
						tMinMaxRequest.CIPInventoryLevels[0].MaxLevel	= dlg.Max;

						CIPINV.TResult tResult = MainForm.cipINVWebServices.UpdateCIPInventoryLevels(tMinMaxRequest);
						if (tResult.Code == "0")
						{
							// On success only the node's label is rebuilt with the new levels. The
							// tree is not reloaded.
							this.tvInventory.SelectedNode.Text = BuildInvTypeStr(GetInvTypeDesc(this.tvInventory.SelectedNode), dlg.Min, dlg.Max);
						}
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("You must select an inventory type.");
				}

			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Occurs when Modify QTY button pressed: Open dialog to get user's input
		/// </summary>
		private void bModQty_Click(object sender, System.EventArgs e)
		{

			try
			{
				// Quantity adjustments also apply to a whole type, so a type node must be
				// selected.
				if(this.tvInventory.Nodes.Count > 0 && this.tvInventory.SelectedNode != null &&
					this.tvInventory.SelectedNode.Parent != null && 
					this.tvInventory.SelectedNode.Parent.Text == RootNode)
				{
					dlgModQTY dlg = new dlgModQTY();
				
					dlg.ShowDialog();
					if(dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						CIPINV.TUpdateNonserializedRequest tIncrement = new CIPINV.TUpdateNonserializedRequest();
						tIncrement.CMF				= Globals.gLoginInfo.liCmf;
						// The CMF follows the picked company when the combo is visible, and falls
						// back to the login CMF.
						if (cbCompName.Visible && cbCompName.SelectedIndex > -1)
							tIncrement.CMF			= ZennetoCnv.ToString(cbCompName.SelectedItem.ItemData);
						if (ZennetoCnv.ToString(tIncrement.CMF) == null)
							tIncrement.CMF			= Globals.gLoginInfo.liCmf;
						tIncrement.Type				= GetInvType(this.tvInventory.SelectedNode);
						// The adjustment from the dialog is sent as text.
						tIncrement.AdjustmentQty	= dlg.AdjustedQTY.ToString();


						CIPINV.TResult tResult = MainForm.cipINVWebServices.UpdateCIPNonserializedInventory(tIncrement);
						if (tResult.Code == "0")
						{
							// Reload so the type's counts show the adjusted quantity.
							this.GetInventory();
						}
					}
				
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("You must select an inventory type.");
				}

			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Fills the hidden lvStatus list from the configured status codes. Each entry is split on
		/// '-', with part 0 as the code and part 1 as the display text, so "XX-Some Text" gives
		/// code "XX" and text "Some Text". Entries without a '-' are skipped. An "MP" entry with
		/// "Missing Paid" is added when the configuration lacks one.
		/// </summary>
		private void LoadlvStatus()
		{
			ArrayList al			= MainForm.glob.configFile.ReadMultipleItems("/configuration/general/ALL/Status/code/text()");

			string[] strArry		= al.ToArray(typeof(string)) as string[];
			string[] strStatus		= null;
			bool	fMPfound		= false;

			foreach(string sStatus in strArry)
			{	
				strStatus = sStatus.Split('-');
				if(strStatus != null && strStatus.Length > 1)
				{
					ListViewItem lvItem = new ListViewItem(strStatus[1]);
					lvItem.SubItems.Add(strStatus[0]);
					lvItem.Checked = false;
					lvStatus.Items.Add(lvItem);
					if(strStatus[0] == "MP")
						fMPfound = true;
				}
			}

			if(!fMPfound)
			{
				ListViewItem lvItem = new ListViewItem("Missing Paid");
				lvItem.SubItems.Add("MP");
				lvItem.Checked = false;
				lvStatus.Items.Add(lvItem);
			}

		}

		/// <summary>
		/// Translates a status code into its display text. On the first call it builds the lookup
		/// list, which is never placed on the form. An unknown code "QQ" returns "Unknown(QQ)".
		/// </summary>
		public string FindStatus(string status)
		{
			if(lvStatus == null)
			{
                lvStatus = new ListView();
				LoadlvStatus();
			}

			foreach(ListViewItem item in lvStatus.Items)
				if (item.SubItems[1].Text == status)
					return item.SubItems[0].Text;
			return "Unknown(" + status + ")";
		}

		private string BuildHistoryLine(string status, string control, string company, string shipCompany, string date, string time)
		{
			StringBuilder sb = new StringBuilder();
			// Builds one fixed-width report row: status cut or padded to 14 characters, control
			// padded to 8, company cut or padded to 33, then date and time. A "Shipped" status
			// adds a second indented line with the ship-to company.
			if(status.Length > 14)
				sb.Append(status.Substring(0,14));
			else
				sb.Append(status.PadRight(14));
			sb.Append(" ");
			sb.Append(control.PadRight(8));
			sb.Append(" ");
			if(company.Length > 33)
				sb.Append(company.Substring(0,33));
			else
				sb.Append(company.PadRight(33));
			sb.Append(" ");
			sb.Append(date + " " + time);
			// The check is against the display text returned by FindStatus, not against a status
			// code.
			if(status == "Shipped")
			{
				sb.Append("\n");
				sb.Append("         ");
				sb.Append("Shipped To".PadRight(14));
				sb.Append("          ");
				if(shipCompany.Length > 33)
					sb.Append(shipCompany.Substring(0,33));
				else
					sb.Append(shipCompany.PadRight(33));
			}
			return sb.ToString();
		}

		private void bSearch_Click(object sender, System.EventArgs e)
		{
			// Order types are fetched once, on first use. If they still cannot be loaded, the
			// search does nothing.
			if(orderTypes == null)
				GetInvOrderTypes();
			if(orderTypes != null)
			{
			CIP.Dialogs.dlgSearchInventory dlg = new CIP.Dialogs.dlgSearchInventory();
				dlg.OrderTypes = orderTypes;
				dlg.ShowDialog();
				if(dlg.DialogResult == DialogResult.OK)
				{
					THistoryRequest hInvRequest		= new THistoryRequest();
					hInvRequest.Serial				= dlg.Serial;
					// The dialog returns a type description, which GetInventoryType turns into the
					// code the history request needs.
					hInvRequest.Type				= GetInventoryType(dlg.Type);
					hInvRequest.State				= Globals.gStateCode;

					CIPINV.TInventoryHistory[] tInvHistory;

					CIPINV.TResult tResult = MainForm.cipINVWebServices.GetCIPHistory(hInvRequest, out tInvHistory);

					if (tResult.Code == "0")
					{
						StringBuilder sb = new StringBuilder();
						string date;
						int i;
						TCMF[] tCompanies;
						// The last history record is treated as the current state. Its holder's
						// company heads the report.
						GetCompany(tInvHistory[tInvHistory.Length-1].CMF, out tCompanies);
						// a holder that the company list does not know is reported as "Unknown"
						if(tCompanies == null || tCompanies.Length == 0)
							tCompanies = new TCMF[] { new TCMF { CMF = tInvHistory[tInvHistory.Length-1].CMF, Name = "Unknown" } };
						// Holder text is the CMF followed by the company name.
						string Cmf = tInvHistory[tInvHistory.Length-1].CMF + " " + tCompanies[0].Name;
						string UserCmf;
						if(tInvHistory[tInvHistory.Length-1].UserCMF != null && tInvHistory[tInvHistory.Length-1].UserCMF.Trim().Length > 0)
						{
							TCMF[] tUsercompanies;
							GetCompany(tInvHistory[tInvHistory.Length-1].UserCMF, out tUsercompanies);
							UserCmf = tInvHistory[tInvHistory.Length-1].UserCMF + " " + ((tUsercompanies != null && tUsercompanies.Length > 0)?tUsercompanies[0].Name:"Unknown");
						}
						else
							UserCmf = string.Empty;

						// Report title
						string strRptHeading = Globals.gStateName.ToUpper() + " INVENTORY HISTORY REPORT";
						// Centres the title in 80 columns. For a 40-character title, (80 - 40) / 2
						// + 40 = 60, so PadLeft adds 20 spaces.
						sb.Append(strRptHeading.PadLeft((80 - strRptHeading.Length)/2 + strRptHeading.Length));
						sb.Append("\n");
						sb.Append("RUN DATE: " + DateTime.Now.ToShortDateString());
						sb.Append("\n");
						sb.Append("RUN TIME: " + DateTime.Now.ToShortTimeString());
						sb.Append("\n");
						sb.Append("\n");
						sb.Append("SEARCHING DEALER NAME: " + tCompanies[0].Name);
						sb.Append("\n");
						sb.Append("      DEALER LICENSE#: " + tCompanies[0].DealerNumber);
						sb.Append("\n");
						sb.Append("                  CMF: " + tCompanies[0].CMF);
						sb.Append("\n");
						sb.Append("              SERIAL#: " + tInvHistory[0].Serial);
						sb.Append("\n");
						sb.Append("       INVENTORY TYPE: " + tInvHistory[0].Type);
						sb.Append("\n");
						sb.Append("       INVENTORY DESC: " + dlg.Type);
						sb.Append("\n");
						sb.Append("\n");
						sb.Append("         " + "Status".PadRight(14));
						sb.Append(" " + "Control".PadRight(8));
						sb.Append(" " + "Company".PadRight(33));
						sb.Append(" " + "Date".PadRight(10));
						sb.Append(" " + "Time".PadRight(8));
						sb.Append("\n");
						sb.Append("--------------------------------------------------------------------------------------");
						sb.Append("\n");
						sb.Append("CURR ST: ");
						// A timestamp needs at least 14 characters. Characters 4-5, 6-7 and 0-3
						// are joined by slashes, and 8-13 become a colon-separated time.
						date = tInvHistory[tInvHistory.Length-1].TimeStamp;
						sb.Append(
							BuildHistoryLine(
							FindStatus(tInvHistory[tInvHistory.Length-1].Status), 
							tInvHistory[tInvHistory.Length-1].Control, 
							Cmf,
							UserCmf,
							date.Substring(4,2) + "/" + date.Substring(6,2) + "/" + date.Substring(0,4),
							date.Substring(8,2) + ":" + date.Substring(10,2) + ":" + date.Substring(12,2)
							)
							);
						sb.Append("\n");
						sb.Append("\n");
						// Records are printed from the last index down to 0, so the current state
						// is listed again as the first change-history line.
						for(i = tInvHistory.Length - 1; i >= 0; i--)
						{
							if(i == (tInvHistory.Length - 1))
								sb.Append("CHG HST: ");
							else
								sb.Append("         ");
							// A failed company lookup or a bad row prints that row with "Unknown"
							// companies instead of stopping the report.
							try
							{
								GetCompany(tInvHistory[i].CMF, out tCompanies);
								Cmf = tInvHistory[i].CMF + " " + tCompanies[0].Name;
								if(tInvHistory[i].UserCMF != null && tInvHistory[i].UserCMF.Trim().Length > 0)
								{
									TCMF[] tUsercompanies;
									GetCompany(tInvHistory[i].UserCMF, out tUsercompanies);
									UserCmf = tInvHistory[i].UserCMF + " " + ((tUsercompanies != null)?tUsercompanies[0].Name:"Unknown");
								}
								else
									UserCmf = string.Empty;
								date = tInvHistory[i].TimeStamp;
								sb.Append(BuildHistoryLine(
									FindStatus(tInvHistory[i].Status), 
									tInvHistory[i].Control, 
									Cmf,
									UserCmf,
									date.Substring(4,2) + "/" + date.Substring(6,2) + "/" + date.Substring(0,4),
									date.Substring(8,2) + ":" + date.Substring(10,2) + ":" + date.Substring(12,2)
									)
									);
							}
							catch
							{
								date = tInvHistory[i].TimeStamp;
								sb.Append(BuildHistoryLine(
									FindStatus(tInvHistory[i].Status), 
									tInvHistory[i].Control, 
									"Unknown",
									"Unknown",
									date.Substring(4,2) + "/" + date.Substring(6,2) + "/" + date.Substring(0,4),
									date.Substring(8,2) + ":" + date.Substring(10,2) + ":" + date.Substring(12,2)
									)
									);
							}
							sb.Append("\n");
						}
						// The print preview is sized to the task bar bounds: its width is right
						// minus left and its height is bottom minus top.
						Bounds printBounds = new Bounds(MainForm.taskBarBounds.top,
														MainForm.taskBarBounds.left, 0, 0,
														MainForm.taskBarBounds.right - MainForm.taskBarBounds.left,
														MainForm.taskBarBounds.bottom - MainForm.taskBarBounds.top);
						zennetoPrint aPrinter = new zennetoPrint("Inventory History");
						aPrinter.StartPrinting(sb.ToString(), printBounds, true);
					}
					else
					{
						// Only a "NO INFORMATION FOUND" message, in any case and with surrounding
						// spaces trimmed, is shown to the user. Other non-zero codes show nothing.
						if(tResult.Message.ToUpper().Trim() == "NO INFORMATION FOUND")
						{
							System.Windows.Forms.MessageBox.Show("The requested inventory does not exist:\n\n" + 
								"Type: " + hInvRequest.Type + " - " + dlg.Type + "\n" + 
								"Serial: " +  hInvRequest.Serial);
						}
					}
				}
			}
		}

		private void ucViewInventory_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Forces the tree and grid to handle any pending paint right away whenever the control
			// repaints.
			this.tvInventory.Update();
			this.lvDetail.Update();
		}
	}
}
