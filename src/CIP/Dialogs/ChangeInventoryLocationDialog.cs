using System;
using System.Drawing;
using System.Windows.Forms;

namespace CIP.Dialogs
{
	/*----------------------------------------------------------------------------------------------
		ChangeInventoryLocationDialog lets the user choose the location that the selected
		inventory moves to. The choice is handed back in newLocation on OK.
	----------------------------------------------------------------------------------------------	*/
	public class ChangeInventoryLocationDialog : Form
	{
		#region "Member Variables"
		private Label lLocation;
		private ComboBox cbLocation;
		private Button bOK;
		private Button bCancel;

		private string[] locations;
		#endregion

		/// <summary>The chosen location, set on OK.</summary>
		public string newLocation;

		/*------------------------------------------------------------------------------------------
			Constructor
		------------------------------------------------------------------------------------------ */
		public ChangeInventoryLocationDialog()
		{
			InitializeComponent();
		}

		/// <summary>The locations to choose from.</summary>
		public string[] Locations
		{
			get { return locations; }
			set
			{
				locations = value;
				cbLocation.Items.Clear();
				cbLocation.Items.AddRange(locations);
			}
		}

		private void InitializeComponent()
		{
			this.lLocation = new Label();
			this.cbLocation = new ComboBox();
			this.bOK = new Button();
			this.bCancel = new Button();
			this.SuspendLayout();
			// 
			// lLocation
			// 
			this.lLocation.Location = new Point(12, 12);
			this.lLocation.Name = "lLocation";
			this.lLocation.Size = new Size(246, 16);
			this.lLocation.TabIndex = 0;
			this.lLocation.Text = "Move the selected items to &location:";
			// 
			// cbLocation
			// 
			this.cbLocation.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbLocation.Location = new Point(12, 32);
			this.cbLocation.Name = "cbLocation";
			this.cbLocation.Size = new Size(246, 21);
			this.cbLocation.TabIndex = 1;
			// 
			// bOK
			// 
			this.bOK.Location = new Point(102, 68);
			this.bOK.Name = "bOK";
			this.bOK.Size = new Size(75, 23);
			this.bOK.TabIndex = 2;
			this.bOK.Text = "OK";
			this.bOK.Click += new EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = DialogResult.Cancel;
			this.bCancel.Location = new Point(183, 68);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new Size(75, 23);
			this.bCancel.TabIndex = 3;
			this.bCancel.Text = "Cancel";
			// 
			// ChangeInventoryLocationDialog
			// 
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bCancel;
			this.ClientSize = new Size(270, 103);
			this.Controls.Add(this.lLocation);
			this.Controls.Add(this.cbLocation);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeInventoryLocationDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Change Inventory Location";
			this.ResumeLayout(false);
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			if (cbLocation.SelectedIndex < 0)
			{
				MessageBox.Show(this, "You must choose a location.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				cbLocation.Focus();
				return;
			}
			newLocation = cbLocation.SelectedItem.ToString();
			this.DialogResult = DialogResult.OK;
		}
	}
}
