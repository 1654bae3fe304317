using System;
using System.Windows.Forms;

namespace CIP.Dialogs
{
	/*----------------------------------------------------------------------------------------------
		ChangeInventoryStatusDialog lets the user choose the status that the selected inventory
		changes to. The statuses come from the CMPM service when the dialog loads, each shown as
		"CODE Description"; StatusValue is the chosen one, in the same form.
	----------------------------------------------------------------------------------------------	*/
	public class ChangeInventoryStatusDialog : dlgChoose
	{
		public ChangeInventoryStatusDialog()
			: base("Change the selected items to &status:", "status", "Change Inventory Status")
		{
			this.Load += new EventHandler(this.ChangeInventoryStatusDialog_Load);
		}

		/// <summary>The chosen status as "CODE Description"; the code is the text before the first space.</summary>
		public string StatusValue
		{
			get { return Chosen; }
		}

		private void ChangeInventoryStatusDialog_Load(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			CIP.CIPCMPM.TStatusList[] statuses;
			CIP.CIPCMPM.TResult result = MainForm.cipCMPMWebServices.CMPMGetStatusList(Globals.gLoginInfo.liCmf, out statuses);
			Cursor.Current = Cursors.Default;
			// The wrapper has already shown any error, so a failed call just leaves the list empty.
			if (result.Code == "0")
			{
				foreach (CIP.CIPCMPM.TStatusList status in statuses)
					cbChoice.Items.Add(status.Status.Trim() + " " + status.Description.Trim());
			}
		}
	}
}
