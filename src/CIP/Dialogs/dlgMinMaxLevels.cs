/*
 * The Min and Max setters store trimmed text, with null as empty, and fill the text boxes. On OK,
 * both boxes must hold non-negative whole numbers, with the minimum not above the maximum. Then
 * both are stored back in plain form and the dialog closes with OK. Otherwise Refuse shows the
 * broken rule and selects the box to correct, leaving the dialog open. Cancel leaves Min and Max
 * as they were last set.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace CIP.Dialogs
{
	/*----------------------------------------------------------------------------------------------
		dlgMinMaxLevels edits the minimum and maximum stock levels of an inventory type. Min and
		Max are shown when it opens and handed back on OK.
	----------------------------------------------------------------------------------------------	*/
	public class dlgMinMaxLevels : Form
	{
		#region "Member Variables"
		private Label lMin;
		private TextBox tbMin;
		private Label lMax;
		private TextBox tbMax;
		private Button bOK;
		private Button bCancel;

		/// <summary>
		/// These stay empty until set, and keep their set values unless OK succeeds.
		/// </summary>
		private string min = "";
		private string max = "";
		#endregion

		/*------------------------------------------------------------------------------------------
			Constructor
		------------------------------------------------------------------------------------------ */
		public dlgMinMaxLevels()
		{
			InitializeComponent();
		}

		#region Properties
		/// <summary>The minimum level, a whole number.</summary>
		public string Min
		{
			get { return min; }
			set
			{
				min = value == null ? "" : value.Trim();
				tbMin.Text = min;
			}
		}

		/// <summary>The maximum level, a whole number not below Min.</summary>
		public string Max
		{
			get { return max; }
			set
			{
				max = value == null ? "" : value.Trim();
				tbMax.Text = max;
			}
		}
		#endregion

		private void InitializeComponent()
		{
			this.lMin = new Label();
			this.tbMin = new TextBox();
			this.lMax = new Label();
			this.tbMax = new TextBox();
			this.bOK = new Button();
			this.bCancel = new Button();
			this.SuspendLayout();
			// 
			// lMin
			// 
			this.lMin.Location = new Point(12, 15);
			this.lMin.Name = "lMin";
			this.lMin.Size = new Size(100, 16);
			this.lMin.TabIndex = 0;
			this.lMin.Text = "M&inimum level:";
			this.lMin.TextAlign = ContentAlignment.MiddleRight;
			// 
			// tbMin
			// 
			this.tbMin.Location = new Point(120, 12);
			this.tbMin.Name = "tbMin";
			this.tbMin.Size = new Size(80, 20);
			this.tbMin.TabIndex = 1;
			this.tbMin.TextAlign = HorizontalAlignment.Right;
			// 
			// lMax
			// 
			this.lMax.Location = new Point(12, 45);
			this.lMax.Name = "lMax";
			this.lMax.Size = new Size(100, 16);
			this.lMax.TabIndex = 2;
			this.lMax.Text = "M&aximum level:";
			this.lMax.TextAlign = ContentAlignment.MiddleRight;
			// 
			// tbMax
			// 
			this.tbMax.Location = new Point(120, 42);
			this.tbMax.Name = "tbMax";
			this.tbMax.Size = new Size(80, 20);
			this.tbMax.TabIndex = 3;
			this.tbMax.TextAlign = HorizontalAlignment.Right;
			// 
			// bOK
			// 
			this.bOK.Location = new Point(44, 80);
			this.bOK.Name = "bOK";
			this.bOK.Size = new Size(75, 23);
			this.bOK.TabIndex = 4;
			this.bOK.Text = "OK";
			this.bOK.Click += new EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = DialogResult.Cancel;
			this.bCancel.Location = new Point(125, 80);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new Size(75, 23);
			this.bCancel.TabIndex = 5;
			this.bCancel.Text = "Cancel";
			// 
			// dlgMinMaxLevels
			// 
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bCancel;
			this.ClientSize = new Size(214, 115);
			this.Controls.Add(this.lMin);
			this.Controls.Add(this.tbMin);
			this.Controls.Add(this.lMax);
			this.Controls.Add(this.tbMax);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgMinMaxLevels";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Set Levels";
			this.ResumeLayout(false);
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			int minLevel;
			int maxLevel;
			// NumberStyles.None accepts digits only, so "-1", "+5", " 1,000" and values above
			// int.MaxValue are all refused.
			if (!int.TryParse(tbMin.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out minLevel))
			{
				Refuse("The minimum level must be a whole number of 0 or more.", tbMin);
				return;
			}
			if (!int.TryParse(tbMax.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out maxLevel))
			{
				Refuse("The maximum level must be a whole number of 0 or more.", tbMax);
				return;
			}
			// Equal levels pass. A minimum of 7 with a maximum of 5 is refused, with the minimum
			// box selected.
			if (minLevel > maxLevel)
			{
				Refuse("The minimum level cannot be more than the maximum level.", tbMin);
				return;
			}
			// The levels are rebuilt from the parsed numbers, so "007" comes back as "7".
			min = minLevel.ToString(CultureInfo.InvariantCulture);
			max = maxLevel.ToString(CultureInfo.InvariantCulture);
			this.DialogResult = DialogResult.OK;
		}

		private void Refuse(string rule, TextBox box)
		{
			MessageBox.Show(this, rule, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			box.Focus();
			// The text is selected so that typing replaces the refused value.
			box.SelectAll();
		}
	}
}
