/*
 * Collects a signed, nonzero stock adjustment in a modal dialog. A caller may preset AdjustedQTY,
 * which also shows in the spin box. On OK the spin box is read, zero is refused, and only then is
 * the value stored and the dialog closed with DialogResult.OK, so after Cancel AdjustedQTY still
 * holds the preset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CIP.Dialogs
{
	/*----------------------------------------------------------------------------------------------
		dlgModQTY asks for the quantity to add to (positive) or take from (negative) a
		nonserialised inventory type.
	----------------------------------------------------------------------------------------------	*/
	public class dlgModQTY : Form
	{
		#region "Member Variables"
		private Label lPrompt;
		private Label lQuantity;
		private NumericUpDown nudQuantity;
		private Button bOK;
		private Button bCancel;

		private int adjustedQTY;
		#endregion

		/*------------------------------------------------------------------------------------------
			Constructor
		------------------------------------------------------------------------------------------ */
		public dlgModQTY()
		{
			InitializeComponent();
		}

		/// <summary>The signed adjustment: positive adds to the stock, negative takes from it.</summary>
		public int AdjustedQTY
		{
			get { return adjustedQTY; }
			set
			{
				adjustedQTY = value;
				// NumericUpDown.Value throws outside Minimum and Maximum, so the shown value is
				// clamped, e.g. 250000 shows as 100000 while the field keeps 250000.
				nudQuantity.Value = Math.Max(nudQuantity.Minimum, Math.Min(nudQuantity.Maximum, value));
			}
		}

		private void InitializeComponent()
		{
			this.lPrompt = new Label();
			this.lQuantity = new Label();
			this.nudQuantity = new NumericUpDown();
			this.bOK = new Button();
			this.bCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.nudQuantity)).BeginInit();
			this.SuspendLayout();
			// 
			// lPrompt
			// 
			this.lPrompt.Location = new Point(12, 9);
			this.lPrompt.Name = "lPrompt";
			this.lPrompt.Size = new Size(246, 30);
			this.lPrompt.TabIndex = 0;
			this.lPrompt.Text = "Enter a positive quantity to add to the stock, or a negative one to take from it.";
			// 
			// lQuantity
			// 
			this.lQuantity.Location = new Point(12, 49);
			this.lQuantity.Name = "lQuantity";
			this.lQuantity.Size = new Size(80, 16);
			this.lQuantity.TabIndex = 1;
			this.lQuantity.Text = "&Adjustment:";
			this.lQuantity.TextAlign = ContentAlignment.MiddleRight;
			// 
			// nudQuantity
			// 
			this.nudQuantity.Location = new Point(100, 46);
			this.nudQuantity.Maximum = 100000m;
			this.nudQuantity.Minimum = -100000m;
			this.nudQuantity.Name = "nudQuantity";
			this.nudQuantity.Size = new Size(90, 20);
			this.nudQuantity.TabIndex = 2;
			// 
			// bOK
			// 
			this.bOK.Location = new Point(102, 82);
			this.bOK.Name = "bOK";
			this.bOK.Size = new Size(75, 23);
			this.bOK.TabIndex = 3;
			this.bOK.Text = "OK";
			this.bOK.Click += new EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = DialogResult.Cancel;
			this.bCancel.Location = new Point(183, 82);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new Size(75, 23);
			this.bCancel.TabIndex = 4;
			this.bCancel.Text = "Cancel";
			// 
			// dlgModQTY
			// 
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bCancel;
			this.ClientSize = new Size(270, 117);
			this.Controls.Add(this.lPrompt);
			this.Controls.Add(this.lQuantity);
			this.Controls.Add(this.nudQuantity);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgModQTY";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Modify Quantity";
			this.Load += new EventHandler(this.dlgModQTY_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudQuantity)).EndInit();
			this.ResumeLayout(false);
		}

		private void dlgModQTY_Load(object sender, EventArgs e)
		{
			this.ActiveControl = nudQuantity;
			// Selecting the whole text lets the first keystroke replace the shown value.
			nudQuantity.Select(0, nudQuantity.Text.Length);
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			int quantity = (int)nudQuantity.Value;
			// On zero, DialogResult stays unset, so the dialog remains open for another try.
			if (quantity == 0)
			{
				MessageBox.Show(this, "Enter a quantity other than zero.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.ActiveControl = nudQuantity;
				return;
			}
			adjustedQTY = quantity;
			this.DialogResult = DialogResult.OK;
		}
	}
}
