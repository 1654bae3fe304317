/*
 * Lets the user search purchase orders by status or open one by PO number. A status radio button
 * sets the status field, and the Search button calls GetPOList with it. GetPOList asks the POS web
 * service for orders under the login CMF and fills rows under columns added once on load.
 * Selecting a row copies its PO number into the text box, which the Open button reads. A double
 * click opens the selected row directly, and both paths go to MainForm.ShowPOView, while column
 * clicks re-sort through the shared TheColumnSorter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CIP
{
	public class ucSearchPO : CIP.ucZENNETOBaseControl
	{
		#region Form Controls, etc 
		private System.Windows.Forms.ListView lvPOList;
		private System.Windows.Forms.Panel panelSearchPO;
		private DataDynamics.SharpUI.Input.UiTextBox tbSearchPONumber;
		private DataDynamics.SharpUI.Input.UiLabel labelPONumber;
		private DataDynamics.SharpUI.Input.UiButton buttonSearchPOOpen;
		private DataDynamics.SharpUI.Input.UiButton buttonSearchPOSearch;
		private DataDynamics.SharpUI.Input.UiLabel labelSearchPOStatus;
		private DataDynamics.SharpUI.Input.UiRadioButton rbSearchPOOpen;
		private DataDynamics.SharpUI.Input.UiRadioButton rbSearchPOShipped;
		private DataDynamics.SharpUI.Input.UiRadioButton rbSearchPOReturned;
		private DataDynamics.SharpUI.Input.UiRadioButton rbSearchPOReceived;
		private DataDynamics.SharpUI.Input.UiRadioButton rbSearchPOClosed;
		private System.ComponentModel.Container components = null;
		#endregion
		/// <summary>
		/// Status sent to the web service; it starts empty, each radio button handler sets it, and
		/// GetPOList makes no call while it is empty.
		/// </summary>
		private string status;

		public ucSearchPO() : base()
		{
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			status = "";			
			// Attached once here so the sort on load and the sorts on column clicks both use
			// TheColumnSorter.
			lvPOList.ListViewItemSorter = TheColumnSorter;
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSearchPO));
			this.lvPOList = new System.Windows.Forms.ListView();
			this.panelSearchPO = new System.Windows.Forms.Panel();
			this.rbSearchPOClosed = new DataDynamics.SharpUI.Input.UiRadioButton();
			this.rbSearchPOReceived = new DataDynamics.SharpUI.Input.UiRadioButton();
			this.rbSearchPOReturned = new DataDynamics.SharpUI.Input.UiRadioButton();
			this.rbSearchPOShipped = new DataDynamics.SharpUI.Input.UiRadioButton();
			this.rbSearchPOOpen = new DataDynamics.SharpUI.Input.UiRadioButton();
			this.labelSearchPOStatus = new DataDynamics.SharpUI.Input.UiLabel();
			this.buttonSearchPOSearch = new DataDynamics.SharpUI.Input.UiButton();
			this.tbSearchPONumber = new DataDynamics.SharpUI.Input.UiTextBox();
			this.labelPONumber = new DataDynamics.SharpUI.Input.UiLabel();
			this.buttonSearchPOOpen = new DataDynamics.SharpUI.Input.UiButton();
			this.panelSearchPO.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rbSearchPOClosed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSearchPOReceived)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSearchPOReturned)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSearchPOShipped)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSearchPOOpen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelSearchPOStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonSearchPOSearch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbSearchPONumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelPONumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonSearchPOOpen)).BeginInit();
			this.SuspendLayout();
			// 
			// lvPOList
			// 
			this.lvPOList.FullRowSelect = true;
			this.lvPOList.GridLines = true;
			this.lvPOList.HideSelection = false;
			this.lvPOList.Location = new System.Drawing.Point(8, 136);
			this.lvPOList.MultiSelect = false;
			this.lvPOList.Name = "lvPOList";
			this.lvPOList.Size = new System.Drawing.Size(672, 368);
			this.lvPOList.TabIndex = 14;
			this.lvPOList.UseCompatibleStateImageBehavior = false;
			this.lvPOList.View = System.Windows.Forms.View.Details;
			this.lvPOList.SelectedIndexChanged += new System.EventHandler(this.lvPOList_SelectedIndexChanged);
			this.lvPOList.DoubleClick += new System.EventHandler(this.lvPOList_DoubleClick);
			this.lvPOList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvPOList_ColumnClick);
			// 
			// panelSearchPO
			// 
			this.panelSearchPO.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelSearchPO.Controls.Add(this.rbSearchPOClosed);
			this.panelSearchPO.Controls.Add(this.rbSearchPOReceived);
			this.panelSearchPO.Controls.Add(this.rbSearchPOReturned);
			this.panelSearchPO.Controls.Add(this.rbSearchPOShipped);
			this.panelSearchPO.Controls.Add(this.rbSearchPOOpen);
			this.panelSearchPO.Controls.Add(this.labelSearchPOStatus);
			this.panelSearchPO.Controls.Add(this.buttonSearchPOSearch);
			this.panelSearchPO.Location = new System.Drawing.Point(200, 56);
			this.panelSearchPO.Name = "panelSearchPO";
			this.panelSearchPO.Size = new System.Drawing.Size(480, 72);
			this.panelSearchPO.TabIndex = 13;
			this.panelSearchPO.TabStop = true;
			// 
			// rbSearchPOClosed
			// 
			this.rbSearchPOClosed.Location = new System.Drawing.Point(325, 6);
			this.rbSearchPOClosed.Name = "rbSearchPOClosed";
			this.rbSearchPOClosed.Size = new System.Drawing.Size(60, 24);
			this.rbSearchPOClosed.TabIndex = 4;
			this.rbSearchPOClosed.TabStop = false;
			this.rbSearchPOClosed.Text = "Closed";
			this.rbSearchPOClosed.CheckedChanged += new System.EventHandler(this.rbSearchPOClosed_CheckedChanged);
			// 
			// rbSearchPOReceived
			// 
			this.rbSearchPOReceived.Location = new System.Drawing.Point(235, 6);
			this.rbSearchPOReceived.Name = "rbSearchPOReceived";
			this.rbSearchPOReceived.Size = new System.Drawing.Size(72, 24);
			this.rbSearchPOReceived.TabIndex = 3;
			this.rbSearchPOReceived.TabStop = false;
			this.rbSearchPOReceived.Text = "Received";
			this.rbSearchPOReceived.CheckedChanged += new System.EventHandler(this.rbSearchPOReceived_CheckedChanged);
			// 
			// rbSearchPOReturned
			// 
			this.rbSearchPOReturned.Location = new System.Drawing.Point(375, 37);
			this.rbSearchPOReturned.Name = "rbSearchPOReturned";
			this.rbSearchPOReturned.Size = new System.Drawing.Size(80, 24);
			this.rbSearchPOReturned.TabIndex = 5;
			this.rbSearchPOReturned.TabStop = false;
			this.rbSearchPOReturned.Text = "Returned";
			this.rbSearchPOReturned.Visible = false;
			this.rbSearchPOReturned.CheckedChanged += new System.EventHandler(this.rbSearchPOReturned_CheckedChanged);
			// 
			// rbSearchPOShipped
			// 
			this.rbSearchPOShipped.Location = new System.Drawing.Point(154, 6);
			this.rbSearchPOShipped.Name = "rbSearchPOShipped";
			this.rbSearchPOShipped.Size = new System.Drawing.Size(64, 24);
			this.rbSearchPOShipped.TabIndex = 2;
			this.rbSearchPOShipped.TabStop = false;
			this.rbSearchPOShipped.Text = "Shipped";
			this.rbSearchPOShipped.CheckedChanged += new System.EventHandler(this.rbSearchPOShipped_CheckedChanged);
			// 
			// rbSearchPOOpen
			// 
			this.rbSearchPOOpen.Location = new System.Drawing.Point(84, 6);
			this.rbSearchPOOpen.Name = "rbSearchPOOpen";
			this.rbSearchPOOpen.Size = new System.Drawing.Size(64, 24);
			this.rbSearchPOOpen.TabIndex = 1;
			this.rbSearchPOOpen.TabStop = false;
			this.rbSearchPOOpen.Text = "Open";
			this.rbSearchPOOpen.CheckedChanged += new System.EventHandler(this.rbSearchPOOpen_CheckedChanged);
			// 
			// labelSearchPOStatus
			// 
			this.labelSearchPOStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSearchPOStatus.Location = new System.Drawing.Point(15, 6);
			this.labelSearchPOStatus.Name = "labelSearchPOStatus";
			this.labelSearchPOStatus.Size = new System.Drawing.Size(48, 23);
			this.labelSearchPOStatus.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("labelSearchPOStatus.Styles")));
			this.labelSearchPOStatus.TabIndex = 20;
			this.labelSearchPOStatus.Text = "Status";
			this.labelSearchPOStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonSearchPOSearch
			// 
			this.buttonSearchPOSearch.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleCenter;
			this.buttonSearchPOSearch.Location = new System.Drawing.Point(184, 40);
			this.buttonSearchPOSearch.Name = "buttonSearchPOSearch";
			this.buttonSearchPOSearch.Size = new System.Drawing.Size(104, 23);
			this.buttonSearchPOSearch.TabIndex = 6;
			this.buttonSearchPOSearch.Text = "Search";
			this.buttonSearchPOSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSearchPOSearch.Click += new System.EventHandler(this.buttonSearchPOSearch_Click);
			// 
			// tbSearchPONumber
			// 
			this.tbSearchPONumber.Location = new System.Drawing.Point(88, 64);
			this.tbSearchPONumber.Name = "tbSearchPONumber";
			this.tbSearchPONumber.Size = new System.Drawing.Size(104, 20);
			this.tbSearchPONumber.TabIndex = 10;
			// 
			// labelPONumber
			// 
			this.labelPONumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPONumber.Location = new System.Drawing.Point(8, 64);
			this.labelPONumber.Name = "labelPONumber";
			this.labelPONumber.Size = new System.Drawing.Size(72, 24);
			this.labelPONumber.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("labelPONumber.Styles")));
			this.labelPONumber.TabIndex = 11;
			this.labelPONumber.Text = "PO Number";
			this.labelPONumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonSearchPOOpen
			// 
			this.buttonSearchPOOpen.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleCenter;
			this.buttonSearchPOOpen.Location = new System.Drawing.Point(88, 96);
			this.buttonSearchPOOpen.Name = "buttonSearchPOOpen";
			this.buttonSearchPOOpen.Size = new System.Drawing.Size(104, 23);
			this.buttonSearchPOOpen.TabIndex = 12;
			this.buttonSearchPOOpen.Text = "Open";
			this.buttonSearchPOOpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSearchPOOpen.Click += new System.EventHandler(this.buttonSearchPOOpen_Click);
			// 
			// ucSearchPO
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.buttonSearchPOOpen);
			this.Controls.Add(this.labelPONumber);
			this.Controls.Add(this.tbSearchPONumber);
			this.Controls.Add(this.panelSearchPO);
			this.Controls.Add(this.lvPOList);
			this.Name = "ucSearchPO";
			this.Load += new System.EventHandler(this.ucSearchPO_Load);
			this.Controls.SetChildIndex(this.lvPOList, 0);
			this.Controls.SetChildIndex(this.panelSearchPO, 0);
			this.Controls.SetChildIndex(this.tbSearchPONumber, 0);
			this.Controls.SetChildIndex(this.labelPONumber, 0);
			this.Controls.SetChildIndex(this.buttonSearchPOOpen, 0);
			this.panelSearchPO.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rbSearchPOClosed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSearchPOReceived)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSearchPOReturned)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSearchPOShipped)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSearchPOOpen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelSearchPOStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonSearchPOSearch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbSearchPONumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelPONumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonSearchPOOpen)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		private void ucSearchPO_Load(object sender, System.EventArgs e)
		{
			// Skips setup and the first fetch while the application is shutting down.
			if ( !MainForm.appShutdown )
			{
				lTitle.Text = "Purchase Order List";
	
				// Columns are added only here, once; GetPOList clears just the items, so the
				// headers stay across searches.
				lvPOList.Columns.Add("PO Number", 100, HorizontalAlignment.Left);
				lvPOList.Columns.Add("Order Date", 100, HorizontalAlignment.Left);
				lvPOList.Columns.Add("Status", 100, HorizontalAlignment.Left);
				lvPOList.Columns.Add("CMF", 100, HorizontalAlignment.Left);
				ColumnHeader nameColumn = lvPOList.Columns.Add("Name", 250, HorizontalAlignment.Left);
				nameColumn.Width = -2;
	
				// At load status is still empty, so this only clears the items and makes no
				// service call.
				GetPOList();

				// ok set the default sorting to descending
				lvPOList.Sorting = SortOrder.Descending;
				// The list starts sorted descending on PO Number, so the first column click
				// switches to ascending; TheColumnSorter keeps these settings for later searches.
				TheColumnSorter.Order = lvPOList.Sorting;
				TheColumnSorter.SortColumn = 0;
				lvPOList.Sort();
			}
		} // ucSearchPO_Load

		/// <summary>
		/// retrieve the list of PO/SO's for the current login state
		/// </summary>
		private void GetPOList() 
		{
			Cursor.Current = Cursors.WaitCursor;

			// Always clear out the lvPOList because no matter what either 
			// there are new PO's or there aren't any. If we don't do this
			//the list will get re-displayed.
			lvPOList.Items.Clear();

			CIPPOS.TPOListRequest pORequest = new CIP.CIPPOS.TPOListRequest();
			// Inventory role WAREHOUSE queries the SHIP institution; every other role sends an
			// empty institution.
			if (Globals.gLoginInfo.liInventoryRole == "WAREHOUSE") 
			{
				pORequest.Institution = "SHIP";
			}
			else 
			{
				pORequest.Institution = "";
			}
			pORequest.CMF = Globals.gLoginInfo.liCmf;
			pORequest.SearchStatus = status;

			// With no status chosen the list is left empty and no message is shown.
			if ( status != "" )
			{
				try
				{
					CIPPOS.TPOItem[] pOList;
					CIPPOS.TResult result = MainForm.cipPOSWebServices.GetCIPPOSList(pORequest, out pOList);
				
					Cursor.Current = Cursors.WaitCursor;
					// A non-zero result code leaves the list empty with no message.
					if ( result.Code == "0" ) 
					{
						foreach (CIPPOS.TPOItem pO in pOList)
						{
							ListViewItem thePOItem = new ListViewItem(pO.PONumber.Trim());
							thePOItem.SubItems.Add(CreateDateFromCIP(pO.ChangeDate));
							thePOItem.SubItems.Add(pO.POStatus.Trim());
							thePOItem.SubItems.Add(pO.CMF.Trim());
							thePOItem.SubItems.Add(pO.Name.Trim());
							lvPOList.Items.Add(thePOItem);
						}
					}
				}
				catch(Exception x)
				{
					MessageBox.Show(this, x.Message, "CIM Exception", MessageBoxButtons.OK);
				}
			}
			Cursor.Current = Cursors.Default;
		}

		private void buttonSearchPOOpen_Click(object sender, System.EventArgs e)
		{
			// Needs the control three levels below a MainForm with a UiTabPage as its direct
			// parent, or the casts throw.
			MainForm parentContainerForm = (MainForm)this.Parent.Parent.Parent;

			// The box holds either a typed number or one copied from the selected row; only an
			// exactly empty string is refused, so a value of spaces is passed on.
			if ( tbSearchPONumber.Text == "" ) 
			{
				MessageBox.Show("No PO Number was specified/selected.");
			}
			else 
			{
				parentContainerForm.ShowPOView(tbSearchPONumber.Text, (DataDynamics.SharpUI.Panels.UiTabPage)this.Parent);
			}
		}

		private void buttonSearchPOSearch_Click(object sender, System.EventArgs e)
		{
			// first make sure the something has been selected. If not then 
			// throw a msg box
			if ( !rbSearchPOClosed.Checked &&
				!rbSearchPOOpen.Checked && 
				!rbSearchPOReceived.Checked && 
				!rbSearchPOReturned.Checked && 
				!rbSearchPOShipped.Checked )
			{
				MessageBox.Show("You must first select what you want to search for.");
			}
			else
			{
				GetPOList();
			}
		}

		private void rbSearchPOOpen_CheckedChanged(object sender, System.EventArgs e)
		{
			status = "OPEN";		
		}

		private void rbSearchPOShipped_CheckedChanged(object sender, System.EventArgs e)
		{
			status = "SHIPPED";		
		}

		private void rbSearchPOReturned_CheckedChanged(object sender, System.EventArgs e)
		{
			status = "RETURNED";
		}

		private void rbSearchPOReceived_CheckedChanged(object sender, System.EventArgs e)
		{
			status = "RECEIVED";		
		}

		private void rbSearchPOClosed_CheckedChanged(object sender, System.EventArgs e)
		{
			// Closed uses the cClosed constant, unlike the literal strings of the other statuses.
			status = cClosed;		
		}

		private void rbSearchPOAll_CheckedChanged(object sender, System.EventArgs e)
		{
			status = "";
		}
	
		// user clicked on one of the columns so sort accordingly
		private void lvPOList_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			//Toggle the sort order. On load the list is sorted descending, 
			//so the first click sorts ascending
			if ( lvPOList.Sorting != SortOrder.Ascending )
				lvPOList.Sorting = SortOrder.Ascending;
			else
				lvPOList.Sorting = SortOrder.Descending;

			// Set the TheColumnSorter object to sort the proper column
			// in the proper sort order
			TheColumnSorter.Order = lvPOList.Sorting;
			// Order flips on every click whatever column is clicked: after load, clicking Status
			// (column 2) sorts it ascending, and the next click on any column sorts descending.
			TheColumnSorter.SortColumn = e.Column;

			// Now sort the list
			lvPOList.Sort();
		}

		private void lvPOList_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// Blocks repeat double clicks while the view opens; the finally re-enables the
				// control even if opening it throws.
				this.Enabled = false;
				// Nothing selected opens nothing; the finally still re-enables the control.
				if (lvPOList.SelectedItems.Count == 0)
					return;
				ListViewItem lvItem = lvPOList.SelectedItems[0];
				MainForm parentContainerForm = (MainForm)this.Parent.Parent.Parent;
				parentContainerForm.ShowPOView(lvItem.Text, (DataDynamics.SharpUI.Panels.UiTabPage)this.Parent);
			}
			finally
			{
				this.Enabled = true;
			}
		}

		private void lvPOList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// When the selection is cleared, index 0 throws and the catch empties the text
				// box, so it does not keep the number of a row that is no longer selected.
				ListViewItem lvItem = lvPOList.SelectedItems[0];
				tbSearchPONumber.Text = lvItem.Text;
			}
			catch
			{
				tbSearchPONumber.Text = "";
			}
		}
		#endregion		
	}
}
