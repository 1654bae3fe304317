using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CIP
{
	/*----------------------------------------------------------------------------------------------
		Bounds is the screen area a print preview is placed in: the window goes to
		(left + x, top + y) with the given width and height.
	----------------------------------------------------------------------------------------------	*/
	public class Bounds
	{
		public int top;
		public int left;
		public int x;
		public int y;
		public int width;
		public int height;

		public Bounds(int top, int left, int x, int y, int width, int height)
		{
			this.top	= top;
			this.left	= left;
			this.x		= x;
			this.y		= y;
			this.width	= width;
			this.height	= height;
		}
	}

	/*----------------------------------------------------------------------------------------------
		zennetoPrint shows a plain text report (pick list, packing list, inventory history) in a
		preview window, from which the user can print it.
	----------------------------------------------------------------------------------------------	*/
	public class zennetoPrint
	{
		private string title;

		/*------------------------------------------------------------------------------------------
			Constructor
		------------------------------------------------------------------------------------------ */
		public zennetoPrint(string title)
		{
			this.title = title;
		}

		/*---------------------------------------------------------------
		Function:		StartPrinting

		Description:	Shows the text in a preview window placed within
						the bounds, printed in portrait.
		---------------------------------------------------------------*/
		public void StartPrinting(string text, Bounds bounds)
		{
			StartPrinting(text, bounds, false);
		}

		/*---------------------------------------------------------------
		Function:		StartPrinting

		Description:	Shows the text in a preview window placed within
						the bounds. The window is not modal: it is shown
						with Show() and this returns at once, so no caller
						waits on it. Its Print button prints the text.

						landscape: true means this report follows the
						landscape setting, so it prints in landscape when
						Globals.gPrintLandscape is true and in portrait
						otherwise. false (or the overload without the flag)
						always prints in portrait.
		---------------------------------------------------------------*/
		public void StartPrinting(string text, Bounds bounds, bool landscape)
		{
			// Landscape is used only when the caller allows it and the global setting is on. Later
			// changes to the setting leave an open preview as it was.
			PrintPreviewForm preview = new PrintPreviewForm(title, text, landscape && Globals.gPrintLandscape);
			preview.StartPosition	= FormStartPosition.Manual;
			// For example, left 100 and x 20 place the window's left edge at 120.
			preview.Location		= new Point(bounds.left + bounds.x, bounds.top + bounds.y);
			preview.Size			= new Size(bounds.width, bounds.height);
			// Each call opens a separate window. Nothing here keeps a reference, and the window
			// lives until the user closes it.
			preview.Show();
		}

		/*------------------------------------------------------------------------------------------
			The preview window: the text in a read-only fixed-width text box, with Print and Close.
		------------------------------------------------------------------------------------------ */
		private class PrintPreviewForm : Form
		{
			private TextBox tbText;
			private Panel pButtons;
			private Button bPrint;
			private Button bClose;

			private bool printLandscape;
			// the report's lines, and the next one to print while a print job runs
			private string[] lines;
			private int nextLine;

			public PrintPreviewForm(string title, string text, bool landscape)
			{
				printLandscape = landscape;
				// The reports end their lines with "\n"; the text box needs "\r\n".
				lines = text.TrimEnd('\n').Split('\n');
				InitializeComponent();
				this.Text = title;
				tbText.Text = string.Join("\r\n", lines);
				// This puts the caret at the start with nothing selected.
				tbText.Select(0, 0);
			}

			private void InitializeComponent()
			{
				this.tbText = new TextBox();
				this.pButtons = new Panel();
				this.bPrint = new Button();
				this.bClose = new Button();
				this.pButtons.SuspendLayout();
				this.SuspendLayout();
				// 
				// tbText
				// 
				this.tbText.Dock = DockStyle.Fill;
				this.tbText.Font = new Font("Courier New", 10F, FontStyle.Regular, GraphicsUnit.Point);
				this.tbText.Multiline = true;
				this.tbText.Name = "tbText";
				this.tbText.ReadOnly = true;
				this.tbText.BackColor = SystemColors.Window;
				this.tbText.ScrollBars = ScrollBars.Both;
				this.tbText.WordWrap = false;
				this.tbText.TabIndex = 0;
				// 
				// pButtons
				// 
				this.pButtons.Controls.Add(this.bPrint);
				this.pButtons.Controls.Add(this.bClose);
				this.pButtons.Dock = DockStyle.Bottom;
				this.pButtons.Name = "pButtons";
				this.pButtons.Size = new Size(600, 40);
				this.pButtons.TabIndex = 1;
				// 
				// bPrint
				// 
				this.bPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				this.bPrint.Location = new Point(432, 8);
				this.bPrint.Name = "bPrint";
				this.bPrint.Size = new Size(75, 23);
				this.bPrint.TabIndex = 0;
				this.bPrint.Text = "&Print...";
				this.bPrint.Click += new EventHandler(this.bPrint_Click);
				// 
				// bClose
				// 
				this.bClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				this.bClose.Location = new Point(515, 8);
				this.bClose.Name = "bClose";
				this.bClose.Size = new Size(75, 23);
				this.bClose.TabIndex = 1;
				this.bClose.Text = "&Close";
				this.bClose.Click += new EventHandler(this.bClose_Click);
				// 
				// PrintPreviewForm
				// 
				this.CancelButton = this.bClose;
				this.ClientSize = new Size(600, 450);
				this.Controls.Add(this.tbText);
				this.Controls.Add(this.pButtons);
				this.Name = "PrintPreviewForm";
				this.pButtons.ResumeLayout(false);
				this.ResumeLayout(false);
			}

			private void bClose_Click(object sender, EventArgs e)
			{
				this.Close();
			}

			private void bPrint_Click(object sender, EventArgs e)
			{
				// a printer is a device: where none is installed, the preview is where the text is read
				if (PrinterSettings.InstalledPrinters.Count == 0)
				{
					MessageBox.Show(this, "No printer is installed, so this report cannot be printed.", this.Text);
					return;
				}
				using (PrintDocument document = new PrintDocument())
				using (PrintDialog dialog = new PrintDialog())
				{
					document.DocumentName = this.Text;
					document.DefaultPageSettings.Landscape = printLandscape;
					document.PrintPage += new PrintPageEventHandler(this.document_PrintPage);
					dialog.Document = document;
					// Pages continue from nextLine, so it is reset before each job. Printing again
					// then starts from the first line.
					nextLine = 0;
					// If the print dialog is cancelled, nothing is printed.
					if (dialog.ShowDialog(this) == DialogResult.OK)
						document.Print();
				}
			}

			/// <summary>
			/// Draws the lines that fit within the margins, and asks for another page while lines remain.
			/// </summary>
			private void document_PrintPage(object sender, PrintPageEventArgs e)
			{
				// The height is measured on the printer's Graphics, so spacing is in the printer's
				// units.
				float lineHeight = tbText.Font.GetHeight(e.Graphics);
				float y = e.MarginBounds.Top;
				// A line is drawn only if all of it fits above the bottom margin. For example, a
				// 900-unit margin height with 16-unit lines fits 56 lines, since 56 × 16 = 896.
				while (nextLine < lines.Length && y + lineHeight <= e.MarginBounds.Bottom)
				{
					e.Graphics.DrawString(lines[nextLine], tbText.Font, Brushes.Black, e.MarginBounds.Left, y);
					y += lineHeight;
					nextLine++;
				}
				// True makes PrintPage run again for the next page, which continues from nextLine.
				e.HasMorePages = nextLine < lines.Length;
			}
		}
	}
}
