using System;
using System.Collections.Generic;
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
			PrintPreviewForm preview = new PrintPreviewForm(title, text, landscape && Globals.gPrintLandscape);
			if (bounds != null && bounds.width > 0 && bounds.height > 0)
			{
				preview.StartPosition	= FormStartPosition.Manual;
				preview.Location		= new Point(bounds.left + bounds.x, bounds.top + bounds.y);
				preview.Size			= new Size(bounds.width, bounds.height);
			}
			else
			{
				// No usable area was given, so the window keeps its own size in the middle of the screen.
				preview.StartPosition	= FormStartPosition.CenterScreen;
			}
			preview.Show();
			preview.Activate();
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
			private Font textFont;

			private string reportTitle;
			private bool printLandscape;
			// the report's lines, without line ends
			private string[] lines;
			// the next line to print while a print job runs, and the next piece of it when it wraps
			private int nextLine;
			private int nextPiece;

			public PrintPreviewForm(string title, string text, bool landscape)
			{
				reportTitle		= title == null ? "" : title;
				printLandscape	= landscape;
				// The reports build their lines with "\n"; the text box needs "\r\n" to break lines.
				string normalized = (text == null ? "" : text).Replace("\r\n", "\n").Replace('\r', '\n');
				// a final line end starts no printed line
				lines = normalized.TrimEnd('\n').Split('\n');
				InitializeComponent();
				tbText.Text = normalized.Replace("\n", "\r\n");
				tbText.Select(0, 0);
			}

			private void InitializeComponent()
			{
				this.textFont = new Font("Courier New", 10F, FontStyle.Regular, GraphicsUnit.Point);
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
				this.tbText.Font = this.textFont;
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
				this.bClose.DialogResult = DialogResult.Cancel;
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
				this.MinimumSize = new Size(300, 200);
				this.Name = "PrintPreviewForm";
				this.ShowInTaskbar = true;
				this.Text = reportTitle;
				this.FormClosed += new FormClosedEventHandler(this.PrintPreviewForm_FormClosed);
				this.pButtons.ResumeLayout(false);
				this.ResumeLayout(false);
				this.PerformLayout();
			}

			private void bClose_Click(object sender, EventArgs e)
			{
				this.Close();
			}

			private void PrintPreviewForm_FormClosed(object sender, FormClosedEventArgs e)
			{
				textFont.Dispose();
			}

			private void bPrint_Click(object sender, EventArgs e)
			{
				if (PrinterSettings.InstalledPrinters.Count == 0)
				{
					MessageBox.Show(this, "No printer is installed, so this report cannot be printed.",
						reportTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				try
				{
					using (PrintDocument document = new PrintDocument())
					using (PrintDialog dialog = new PrintDialog())
					{
						document.DocumentName = reportTitle;
						document.DefaultPageSettings.Landscape = printLandscape;
						document.BeginPrint += new PrintEventHandler(this.document_BeginPrint);
						document.PrintPage += new PrintPageEventHandler(this.document_PrintPage);
						dialog.Document = document;
						dialog.AllowSomePages = false;
						dialog.AllowSelection = false;
						// Without the newer dialog, 64-bit Windows shows no print dialog at all.
						dialog.UseEXDialog = true;
						if (dialog.ShowDialog(this) == DialogResult.OK)
						{
							Cursor.Current = Cursors.WaitCursor;
							document.Print();
							Cursor.Current = Cursors.Default;
						}
					}
				}
				catch (Exception ex)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(this, ex.Message, "Print - " + reportTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
					Logger.ErrorLog.ErrorRoutine("Exception printing " + reportTitle + "\nMessage:\n" + ex.Message);
				}
			}

			private void document_BeginPrint(object sender, PrintEventArgs e)
			{
				nextLine = 0;
				nextPiece = 0;
			}

			/// <summary>
			/// Draws as many lines as fit within the margins, and asks for another page while lines
			/// remain. A line wider than the page is carried on to the next printed line.
			/// </summary>
			private void document_PrintPage(object sender, PrintPageEventArgs e)
			{
				Graphics g = e.Graphics;
				Rectangle area = e.MarginBounds;
				float lineHeight = textFont.GetHeight(g);
				// Courier New is fixed-width, so one character's width gives the columns of a line.
				float charWidth = g.MeasureString("MMMMMMMMMM", textFont, PointF.Empty, StringFormat.GenericTypographic).Width / 10F;
				int columns = charWidth > 0 ? Math.Max(1, (int)(area.Width / charWidth)) : int.MaxValue;
				float y = area.Top;
				bool drewLine = false;

				while (nextLine < lines.Length)
				{
					List<string> pieces = SplitLine(lines[nextLine].TrimEnd(), columns);
					// A wrapped line is kept on one page, unless it is longer than a whole page.
					if (drewLine && nextPiece == 0 && y + pieces.Count * lineHeight > area.Bottom)
						break;
					while (nextPiece < pieces.Count && (!drewLine || y + lineHeight <= area.Bottom))
					{
						g.DrawString(pieces[nextPiece], textFont, Brushes.Black, area.Left, y, StringFormat.GenericTypographic);
						y += lineHeight;
						drewLine = true;
						nextPiece++;
					}
					if (nextPiece < pieces.Count)
						break;
					nextPiece = 0;
					nextLine++;
				}
				e.HasMorePages = nextLine < lines.Length;
			}

			private static List<string> SplitLine(string line, int columns)
			{
				List<string> pieces = new List<string>();
				if (line.Length == 0)
				{
					pieces.Add("");
					return pieces;
				}
				for (int start = 0; start < line.Length; start += columns)
				{
					pieces.Add(line.Substring(start, Math.Min(columns, line.Length - start)));
				}
				return pieces;
			}
		}
	}
}
