/*
 * Shows Message with a spin box preset to Count. On Yes, the value must be above zero and not
 * above MaxCount; where the state's configuration asks for it, it must also be a multiple of
 * PackageSize. Only then is it stored back in Count. Count, MaxCount and PackageSize must be set
 * before the dialog is shown, because Load reads them to set the spin box's range, step and limits
 * text. A refused value shows the rule and leaves the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CIP
{
	/*----------------------------------------------------------------------------------------------
		dlgAddItemConfirm asks the user to confirm filling a PO line and how many to fill. Yes
		hands back the confirmed Count; No declines.
	----------------------------------------------------------------------------------------------	*/
	public class dlgAddItemConfirm : Form
	{
		#region "Member Variables"
		private Label lMessage;
		private Label lCount;
		private NumericUpDown nudCount;
		private Label lLimits;
		private Button bYes;
		private Button bNo;

		private string message = "";
		private decimal count;
		private decimal maxCount;
		/// <summary>
		/// With the default of 1, any whole count passes the package rule. A value of zero or less
		/// turns the package rule off.
		/// </summary>
		private decimal packageSize = 1m;
		#endregion

		/*------------------------------------------------------------------------------------------
			Constructor
		------------------------------------------------------------------------------------------ */
		public dlgAddItemConfirm()
		{
			InitializeComponent();
		}

		#region Properties
		/// <summary>The question shown above the count.</summary>
		public string Message
		{
			get { return message; }
			set
			{
				message = value == null ? "" : value;
				lMessage.Text = message;
			}
		}

		/// <summary>The count to confirm; after Yes, the count the user confirmed.</summary>
		public decimal Count
		{
			get { return count; }
			set { count = value; }
		}

		/// <summary>The largest count that may be confirmed.</summary>
		public decimal MaxCount
		{
			get { return maxCount; }
			set { maxCount = value; }
		}

		/// <summary>The standard package: where the state validates package sizes, the count must be a multiple of it.</summary>
		public decimal PackageSize
		{
			get { return packageSize; }
			set { packageSize = value; }
		}
		#endregion

		private void InitializeComponent()
		{
			this.lMessage = new Label();
			this.lCount = new Label();
			this.nudCount = new NumericUpDown();
			this.lLimits = new Label();
			this.bYes = new Button();
			this.bNo = new Button();
			((System.ComponentModel.ISupportInitialize)(this.nudCount)).BeginInit();
			this.SuspendLayout();
			// 
			// lMessage
			// 
			this.lMessage.Location = new Point(12, 12);
			this.lMessage.Name = "lMessage";
			this.lMessage.Size = new Size(336, 48);
			this.lMessage.TabIndex = 0;
			// 
			// lCount
			// 
			this.lCount.Location = new Point(12, 71);
			this.lCount.Name = "lCount";
			this.lCount.Size = new Size(60, 16);
			this.lCount.Text = "&Count:";
			this.lCount.TextAlign = ContentAlignment.MiddleRight;
			this.lCount.TabIndex = 1;
			// 
			// nudCount
			// 
			this.nudCount.DecimalPlaces = 0;
			this.nudCount.Location = new Point(80, 68);
			this.nudCount.Maximum = 1000000000m;
			this.nudCount.Minimum = 0m;
			this.nudCount.Name = "nudCount";
			this.nudCount.Size = new Size(90, 20);
			this.nudCount.TabIndex = 2;
			// 
			// lLimits
			// 
			this.lLimits.Location = new Point(176, 71);
			this.lLimits.Name = "lLimits";
			this.lLimits.Size = new Size(172, 16);
			this.lLimits.TabIndex = 3;
			this.lLimits.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// bYes
			// 
			this.bYes.Location = new Point(192, 104);
			this.bYes.Name = "bYes";
			this.bYes.Size = new Size(75, 23);
			this.bYes.TabIndex = 4;
			this.bYes.Text = "&Yes";
			this.bYes.Click += new EventHandler(this.bYes_Click);
			// 
			// bNo
			// 
			this.bNo.DialogResult = DialogResult.No;
			this.bNo.Location = new Point(273, 104);
			this.bNo.Name = "bNo";
			this.bNo.Size = new Size(75, 23);
			this.bNo.TabIndex = 5;
			this.bNo.Text = "&No";
			// 
			// dlgAddItemConfirm
			// 
			this.AcceptButton = this.bYes;
			this.CancelButton = this.bNo;
			this.ClientSize = new Size(360, 139);
			this.Controls.Add(this.lMessage);
			this.Controls.Add(this.lCount);
			this.Controls.Add(this.nudCount);
			this.Controls.Add(this.lLimits);
			this.Controls.Add(this.bYes);
			this.Controls.Add(this.bNo);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgAddItemConfirm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Confirm Add Item";
			this.Load += new EventHandler(this.dlgAddItemConfirm_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudCount)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>True where the state wants counts in whole packages.</summary>
		private bool ValidatePackages()
		{
			// Asked afresh from the configuration file, for the current state code, on each call.
			return MainForm.glob.configFile.ValidatePackageSize(Globals.gStateCode);
		}

		private void dlgAddItemConfirm_Load(object sender, EventArgs e)
		{
			// The maximum is raised only when MaxCount goes past the designer limit of
			// 1,000,000,000, so any allowed count can be shown.
			if (maxCount > nudCount.Maximum)
				nudCount.Maximum = maxCount;
			// Count is clamped into range before being assigned, since Value refuses out-of-range
			// numbers. For example, -5 shows as 0.
			nudCount.Value = Math.Max(nudCount.Minimum, Math.Min(nudCount.Maximum, count));
			if (packageSize > 0 && ValidatePackages())
			{
				// The arrows then step by one package. A typed value can still be any count, so
				// bYes_Click checks it again.
				nudCount.Increment = packageSize;
				// "0.##" prints up to two decimals, for example 10 as "10" and 12.5 as "12.5".
				lLimits.Text = "(at most " + maxCount.ToString("0.##") + ", in packages of " + packageSize.ToString("0.##") + ")";
			}
			else
			{
				lLimits.Text = "(at most " + maxCount.ToString("0.##") + ")";
			}
			this.ActiveControl = nudCount;
			// The text is selected so that typing replaces the preset count.
			nudCount.Select(0, nudCount.Text.Length);
		}

		private void bYes_Click(object sender, EventArgs e)
		{
			decimal confirmed = nudCount.Value;
			string rule = null;
			// The checks run in order and only the first failure is reported. With MaxCount 100
			// and packages of 12, 48 passes; 50 fails the package rule, since 50 % 12 = 2.
			if (confirmed <= 0)
			{
				rule = "The count must be greater than zero.";
			}
			else if (confirmed > maxCount)
			{
				rule = "The count cannot be more than " + maxCount.ToString("0.##") + ".";
			}
			else if (packageSize > 0 && ValidatePackages() && confirmed % packageSize != 0)
			{
				rule = "The count must be a whole number of packages of " + packageSize.ToString("0.##") + ".";
			}
			if (rule != null)
			{
				MessageBox.Show(this, rule, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.ActiveControl = nudCount;
				return;
			}
			// Count changes only after every check passes. No leaves it as it was given.
			count = confirmed;
			this.DialogResult = DialogResult.Yes;
		}
	}
}
