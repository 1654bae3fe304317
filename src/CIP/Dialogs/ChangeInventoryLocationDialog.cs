using System;

namespace CIP.Dialogs
{
	/*----------------------------------------------------------------------------------------------
		ChangeInventoryLocationDialog lets the user choose the location that the selected
		inventory moves to. The choice is handed back in newLocation on OK.
	----------------------------------------------------------------------------------------------	*/
	public class ChangeInventoryLocationDialog : dlgChoose
	{
		public ChangeInventoryLocationDialog()
			: base("Move the selected items to &location:", "location", "Change Inventory Location")
		{
		}

		/// <summary>The locations to choose from.</summary>
		public string[] Locations
		{
			set
			{
				// Clearing first makes a second set replace the list instead of adding to it. Any
				// earlier selection is dropped with it.
				cbChoice.Items.Clear();
				cbChoice.Items.AddRange(value);
			}
		}

		/// <summary>The chosen location, set on OK.</summary>
		public string newLocation
		{
			// This stays null until OK is clicked with an entry chosen.
			get { return Chosen; }
		}
	}
}
