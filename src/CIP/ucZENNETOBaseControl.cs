using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace CIP
{
	/// <summary>
	/// The base of every screen: the title, a column sorter for the screens' lists, the values the
	/// screens share with the services, and the look-ups of inventory types and companies.
	/// </summary>
	public class ucZENNETOBaseControl : UserControl
	{
		#region Constants
		// actions sent to the services in TActionGlobal.Action
		public const string cInsert = "INSERT";
		public const string cUpdate = "UPDATE";
		// the Filled column of a PO line; cNo also heads the inventory list's index column
		public const string cYes = "Yes";
		public const string cNo = "No";
		public const string cClosed = "CLOSED";
		public const string cPartial = "Partial";
		public const string cBackOrdered = "Backordered";
		// serial range column headings
		public const string cBegin = "Beginning";
		public const string cEnd = "Ending";
		#endregion

		/// <summary>
		/// An inventory type of the inventory tree, with the status code of each of its status nodes.
		/// </summary>
		public struct InvType
		{
			public string TypeDescription;
			public string TypeCode;
			public ArrayList StatusArray;
		}

		/// <summary>
		/// Sorts a ListView's items by the text of one column, ascending or descending.
		/// </summary>
		public class ListViewColumnSorter : IComparer
		{
			public int SortColumn = 0;
			public SortOrder Order = SortOrder.None;

			public int Compare(object x, object y)
			{
				// unsorted keeps the items in the order they were added
				if (Order == SortOrder.None)
					return ((ListViewItem)x).Index.CompareTo(((ListViewItem)y).Index);
				int result = string.Compare(ColumnText((ListViewItem)x), ColumnText((ListViewItem)y), StringComparison.CurrentCulture);
				return Order == SortOrder.Ascending ? result : -result;
			}

			private string ColumnText(ListViewItem item)
			{
				return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : "";
			}
		}

		protected Label lTitle;
		protected ListViewColumnSorter TheColumnSorter = new ListViewColumnSorter();
		protected CIP.CIPINV.TOrderType[] orderTypes;
		protected CIP.CIPCMPM.TCMF[] companies;

		public ucZENNETOBaseControl()
		{
			lTitle = new Label();
			lTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
			lTitle.Location = new Point(8, 8);
			lTitle.Size = new Size(672, 32);
			lTitle.Name = "lTitle";
			Controls.Add(lTitle);
			Size = new Size(690, 520);
		}

		/// <summary>YYYYMMDD to MM/DD/YYYY.</summary>
		protected string CreateDateFromCIP(string cipDate)
		{
			return ZennetoCnv.ZENNETODateToDateStr(cipDate);
		}

		/// <summary>The date as YYYYMMDD.</summary>
		protected string CreateCIPDate(DateTime date)
		{
			return date.ToString("yyyyMMdd");
		}

		/// <summary>Loads orderTypes: the inventory types the user's company orders, in the user's state.</summary>
		protected void GetInvOrderTypes()
		{
			CIP.CIPINV.TOrderTypeRequest request = new CIP.CIPINV.TOrderTypeRequest();
			request.CMF = Globals.gLoginInfo.liCmf;
			request.State = Globals.gStateCode;
			CIP.CIPINV.TOrderType[] types;
			if (MainForm.cipINVWebServices.GetCIPOrderTypes(request, out types).Code == "0")
				orderTypes = types;
		}

		/// <summary>The type code of an inventory type description; empty when unknown.</summary>
		public string GetInventoryType(string description)
		{
			if (orderTypes != null)
				foreach (CIP.CIPINV.TOrderType orderType in orderTypes)
					if (orderType.Description == description)
						return orderType.Type;
			return string.Empty;
		}

		/// <summary>The description of an inventory type code; the code itself when unknown.</summary>
		public string GetInventoryDescription(string type)
		{
			if (orderTypes != null)
				foreach (CIP.CIPINV.TOrderType orderType in orderTypes)
					if (orderType.Type == type)
						return orderType.Description;
			return type;
		}

		/// <summary>Loads companies: every company of the user's state.</summary>
		protected bool GetCompanies(out CIP.CIPCMPM.TCMF[] cmfList)
		{
			bool found = MainForm.cipCMPMWebServices.CMPMGetCMFList(Globals.gStateCode, "", "", out cmfList).Code == "0";
			if (found)
				companies = cmfList;
			return found;
		}

		/// <summary>The company with this CMF; an unknown CMF is only logged.</summary>
		protected bool GetCompany(string cmf, out CIP.CIPCMPM.TCompany company)
		{
			return MainForm.cipCMPMWebServices.CMPMGetCompanySilent(cmf, out company).Code == "0";
		}

		/// <summary>The company with this CMF, as a CMF list entry (name, dealer number, status).</summary>
		protected bool GetCompany(string cmf, out CIP.CIPCMPM.TCMF[] cmfList)
		{
			return MainForm.cipCMPMWebServices.CMPMGetCMFList("", cmf, "", out cmfList).Code == "0";
		}
	}
}
