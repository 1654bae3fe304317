/*
 * Shows the purchase orders waiting to be received for the logged-in CMF and opens the receive
 * screen for one of them. On load, a per-state config flag and the login role decide whether the
 * one-step button is shown. GetPOList then fills the list from the POS web service. Column clicks
 * re-sort the list through the shared TheColumnSorter. Both the button and a double click hand off
 * to MainForm.ShowPOReceive, the button with an empty PO number and true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CIP
{
	public class ucReceiveSearchPO : ucZENNETOBaseControl
	{

		#region Control Declare
		private System.Windows.Forms.ListView lvPOList;
		private DataDynamics.SharpUI.Input.UiButton OneStepPoButton;
		private System.ComponentModel.Container components = null;
		#endregion

		public ucReceiveSearchPO() : base()
		{
			InitializeComponent();
			// The sorter must be attached before any sort, because lvPOList_ColumnClick only
			// changes its column and order and then calls Sort.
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
			this.lvPOList = new System.Windows.Forms.ListView();
			this.OneStepPoButton = new DataDynamics.SharpUI.Input.UiButton();
			((System.ComponentModel.ISupportInitialize)(this.OneStepPoButton)).BeginInit();
			this.SuspendLayout();
			// 
			// lvPOList
			// 
			this.lvPOList.FullRowSelect = true;
			this.lvPOList.GridLines = true;
			this.lvPOList.HideSelection = false;
			this.lvPOList.Location = new System.Drawing.Point(8, 56);
			this.lvPOList.MultiSelect = false;
			this.lvPOList.Name = "lvPOList";
			this.lvPOList.Size = new System.Drawing.Size(672, 408);
			this.lvPOList.TabIndex = 28;
			this.lvPOList.UseCompatibleStateImageBehavior = false;
			this.lvPOList.View = System.Windows.Forms.View.Details;
			this.lvPOList.DoubleClick += new System.EventHandler(this.lvPOList_DoubleClick);
			this.lvPOList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvPOList_ColumnClick);
			// 
			// OneStepPoButton
			// 
			this.OneStepPoButton.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleCenter;
			this.OneStepPoButton.Location = new System.Drawing.Point(544, 472);
			this.OneStepPoButton.Name = "OneStepPoButton";
			this.OneStepPoButton.Size = new System.Drawing.Size(120, 23);
			this.OneStepPoButton.TabIndex = 32;
			this.OneStepPoButton.Text = "Receive Only PO";
			this.OneStepPoButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.OneStepPoButton.Click += new System.EventHandler(this.OneStepPoButton_Click);
			// 
			// ucReceiveSearchPO
			// 
			this.Controls.Add(this.OneStepPoButton);
			this.Controls.Add(this.lvPOList);
			this.Name = "ucReceiveSearchPO";
			this.Load += new System.EventHandler(this.ucReceiveSearchPO_Load);
			this.Controls.SetChildIndex(this.lvPOList, 0);
			this.Controls.SetChildIndex(this.OneStepPoButton, 0);
			((System.ComponentModel.ISupportInitialize)(this.OneStepPoButton)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		private void ucReceiveSearchPO_Load(object sender, System.EventArgs e)
		{
			// Skips all setup, including the web service call, while the application is shutting
			// down.
			if ( !MainForm.appShutdown )
			{
				// The XPath is built from the state code, so each state has its own flag;
				// ZennetoCnv.ToBool decides what a missing or unreadable value becomes.
				bool oneStepPoReceiveEnabled = ZennetoCnv.ToBool(MainForm.glob.configFile.ReadSingleItem("/configuration/general/" + Globals.gStateCode + "/enableRules/OneStepPoButtonEnabled/text()"));
				// At this time only Clerks and Warehouse can do any receiving
				if (oneStepPoReceiveEnabled &&
					(Globals.gLoginInfo.liRole == "WAREHOUSE" || Globals.gLoginInfo.liRole == "TITLECLERK"))
				{
					OneStepPoButton.Enabled = true;
					OneStepPoButton.Visible = true;
				}
				else
				{
					OneStepPoButton.Enabled = false;
					OneStepPoButton.Visible = false;					
				}

				lTitle.Text = "Purchase Order List";
	
				GetPOList();
			}
		} // ucReceiveSearchPO_Load

		/// <summary>
		/// retrieve the list of PO/SO's for the current login state
		/// </summary>
		private void GetPOList() 
		{
			Cursor.Current = Cursors.WaitCursor;

			// Always clear out the lvPOList because no matter what either 
			// there are new PO's or there aren't any. If we don't do this
			//the list will get re-displayed.
			lvPOList.Clear();

			CIPPOS.TPOListRequest pORequest = new CIP.CIPPOS.TPOListRequest();
			pORequest.CMF = Globals.gLoginInfo.liCmf;
			if ( pORequest.CMF == "" ) 
			{
				pORequest.CMF = Globals.gLoginInfo.liCmf;
			}

			pORequest.Institution = "RECEIVE";

			// Warehouse users are sent OPEN orders and every other role SHIPPED ones, both under
			// the RECEIVE institution.
			if ( Globals.gLoginInfo.liRole == "WAREHOUSE" ) 
			{
				pORequest.SearchStatus = "OPEN";
			}
			else 
			{
				pORequest.SearchStatus = "SHIPPED";
			}

			try
			{
				CIPPOS.TPOItem[] pOList;
				CIPPOS.TResult result = MainForm.cipPOSWebServices.GetCIPPOSList(pORequest, out pOList);
				
				if ( result.Code == "0" ) 
				{
					// Clear above removed the columns as well as the rows, so the headers are
					// rebuilt here on each successful fetch; on a non-zero result code the list is
					// left with no columns, no rows and no message.
					lvPOList.Columns.Add("PO Number", 100, HorizontalAlignment.Left);
					lvPOList.Columns.Add("Order Date", 100, HorizontalAlignment.Left);
					lvPOList.Columns.Add("Status", 100, HorizontalAlignment.Left);
					lvPOList.Columns.Add("CMF", 150, HorizontalAlignment.Left);
					ColumnHeader nameColumn = lvPOList.Columns.Add("Name", 150, HorizontalAlignment.Left);
					// A width of -2 makes this last column size itself to fill the rest of the
					// list.
					nameColumn.Width = -2;
					
					foreach (CIPPOS.TPOItem pO in pOList)
					{
						// Each row is keyed on the trimmed PO number, which the double click later
						// passes on as the order to receive.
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
				// Any failure of the call or of filling the rows is shown to the user, and the
				// cursor is still reset afterwards.
				MessageBox.Show(this, x.Message, "CIM Exception", MessageBoxButtons.OK);
			}
			Cursor.Current = Cursors.Default;
		}

		// user clicked on one of the columns so sort accordingly
		private void lvPOList_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			//Toggle the sort order
			if ( lvPOList.Sorting != SortOrder.Ascending )
				lvPOList.Sorting = SortOrder.Ascending;
			else
				lvPOList.Sorting = SortOrder.Descending;
			// Set the TheColumnSorter object to sort the proper column
			// in the proper sort order
			TheColumnSorter.Order = lvPOList.Sorting;
			// Order flips on every click whatever column is clicked: from None or Descending, a
			// click on column 1 sorts Order Date ascending, and the next click on any column sorts
			// descending.
			TheColumnSorter.SortColumn = e.Column;

			// Now sort the list
			lvPOList.Sort();
		}

		private void OneStepPoButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Disabling the control blocks repeat clicks while the receive screen opens; the
				// finally re-enables it even if the cast or the call throws.
				this.Enabled = false;
				// The control must sit three levels below a MainForm with a UiTabPage as its
				// direct parent, or these casts throw.
				MainForm parentContainerForm = (MainForm)this.Parent.Parent.Parent;
				parentContainerForm.ShowPOReceive("", (DataDynamics.SharpUI.Panels.UiTabPage)this.Parent, true);
			}
			finally
			{
				this.Enabled = true;
			}
		}

		private void lvPOList_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				this.Enabled = false;
				// A double click that leaves no row selected opens nothing; the finally still
				// re-enables the control.
				if (lvPOList.SelectedItems.Count == 0)
					return;
				ListViewItem lvItem = lvPOList.SelectedItems[0];
				MainForm parentContainerForm = (MainForm)this.Parent.Parent.Parent;
				// Passes false, unlike the one-step button, together with the selected PO number.
				parentContainerForm.ShowPOReceive(lvItem.Text, (DataDynamics.SharpUI.Panels.UiTabPage)this.Parent, false);
			}
			finally
			{
				this.Enabled = true;
			}
		}
		#endregion		

	}
}
