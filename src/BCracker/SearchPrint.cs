/*
 * Takes a snapshot of the current hit or match when the window opens: the HTML of its table, the
 * verse text, the legend's labels and a bitmap of the grid's cells. The PrintPage handler lays
 * these out on one page, and the preview and the printer both use that same handler. When the
 * search control has no hit data, the constructor stops early. In that case matrix stays null, the
 * preview gets no document, lblNothing stays visible, and Print shows the message instead of
 * printing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BCracker
{
	/// <summary>
	/// Previews and prints one page for the hit or match on view: its table, the legend, the
	/// matrix as the grid shows it and the relevant verses. All is taken when the window opens,
	/// so the print is the page previewed.
	/// </summary>
	public class SearchPrint : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.PrintPreviewControl ppcPage;
		private System.Windows.Forms.Label lblNothing;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnClose;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.ComponentModel.Container components = null;
		private BCracker parent;
		/// <summary>
		/// HTML holding a table; the PrintPage handler pulls each tr and td out of it with regular
		/// expressions.
		/// </summary>
		private string hitData;
		/// <summary>
		/// Verse blocks separated by hr tags, each of which may start with a bold heading.
		/// </summary>
		private string verses;
		/// <summary>
		/// Holds the legend's Label controls themselves; their text and colours are read when the
		/// page is painted.
		/// </summary>
		private ArrayList legend = new ArrayList();
		/// <summary>
		/// Null exactly when there is nothing to print; btnPrint_Click tests this field, and
		/// Dispose frees it.
		/// </summary>
		private Bitmap matrix;

		public SearchPrint(BCracker parent)
		{
			this.parent = parent;
			InitializeComponent();
			CtlBCracker.CtlSearch ctl = parent.ctlSearch;
			hitData = ctl.printHitData;
			// lblNothing was added to Controls first, so it lies over the preview until it is
			// hidden below.
			if (String.IsNullOrEmpty(hitData))
				return;
			lblNothing.Visible = false;
			verses = ctl.rtReader.Text;
			// The legend's labels alternate between the two columns; this reads them back in the
			// order they were added.
			for (int i = 0; i < Math.Max(ctl.pnlLegendLeft.Controls.Count, ctl.pnlLegendRight.Controls.Count); i++)
				foreach (Panel p in new Panel[] { ctl.pnlLegendLeft, ctl.pnlLegendRight })
					if (i < p.Controls.Count) legend.Add(p.Controls[i]);
			// The grid paints itself, highlights included; the picture keeps only its cells, not
			// its caption or scroll bars.
			DataGrid grid = ctl.gridHebrew;
			// Finds the right edge of the last column in the current row, which needs a current
			// cell and a DataTable as the data source.
			int last = grid.GetCellBounds(grid.CurrentCell.RowNumber, ((System.Data.DataTable)grid.DataSource).Columns.Count - 1).Right;
			int width = grid.ClientSize.Width - SystemInformation.VerticalScrollBarWidth, height = grid.ClientSize.Height, top = 0;
			// Example: the columns end at x 400 and the client area less the scroll bar is 600
			// wide. The picture is cut to 400 wide and keeps its full height, since no horizontal
			// scroll bar is showing. Otherwise a horizontal bar is assumed and its height is taken
			// off.
			if (last < width) width = last; else height -= SystemInformation.HorizontalScrollBarHeight;
			while (top < height - 1 && grid.HitTest(1, top).Type != DataGrid.HitTestType.Cell) top++;
			Bitmap whole = new Bitmap(grid.Width, grid.Height);
			grid.DrawToBitmap(whole, new Rectangle(0, 0, grid.Width, grid.Height));
			// Example: top 40 and height 300 keep a band 260 pixels tall starting at y 40.
			matrix = whole.Clone(new Rectangle(0, top, width, height - top), whole.PixelFormat);
			whole.Dispose();
			ppcPage.Document = printDocument;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) components.Dispose();
				if (matrix != null) matrix.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.ppcPage = new System.Windows.Forms.PrintPreviewControl();
			this.lblNothing = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(560, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Print";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ppcPage
			// 
			this.ppcPage.AutoZoom = false;
			this.ppcPage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.ppcPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ppcPage.Location = new System.Drawing.Point(0, 32);
			this.ppcPage.Name = "ppcPage";
			this.ppcPage.Size = new System.Drawing.Size(560, 648);
			this.ppcPage.TabIndex = 1;
			this.ppcPage.Zoom = 0.45;
			// 
			// lblNothing
			// 
			this.lblNothing.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lblNothing.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNothing.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNothing.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.lblNothing.Location = new System.Drawing.Point(0, 32);
			this.lblNothing.Name = "lblNothing";
			this.lblNothing.Size = new System.Drawing.Size(560, 648);
			this.lblNothing.TabIndex = 2;
			this.lblNothing.Text = "Nothing to print: view a hit or a match first.";
			this.lblNothing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.pnlButtons.Controls.Add(this.btnPrint);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 680);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(560, 40);
			this.pnlButtons.TabIndex = 3;
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.btnPrint.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(28)), ((System.Byte)(49)), ((System.Byte)(59)));
			this.btnPrint.Location = new System.Drawing.Point(376, 8);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(80, 24);
			this.btnPrint.TabIndex = 0;
			this.btnPrint.Text = "Print";
			this.btnPrint.UseVisualStyleBackColor = false;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(28)), ((System.Byte)(49)), ((System.Byte)(59)));
			this.btnClose.Location = new System.Drawing.Point(468, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// printDocument
			// 
			this.printDocument.DocumentName = "Bible Code Oracle";
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// SearchPrint
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(560, 720);
			this.Controls.Add(this.lblNothing);
			this.Controls.Add(this.ppcPage);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.pnlButtons);
			this.Name = "SearchPrint";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Print";
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			if (matrix == null)
				parent.popupMessage(lblNothing.Text);
			else if (printDialog.ShowDialog(this) == DialogResult.OK) {
				// Mono's preview leaves its own controller on the document, which would print
				// to the preview again.
				printDocument.PrintController = new StandardPrintController();
				printDocument.Print();
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// br tags become newlines before the other tags are removed, so line breaks survive.
		/// Entities are decoded after that, so "A&lt;br&gt;B &amp;amp; C" becomes "A\nB &amp; C".
		/// </summary>
		private static string PlainText(string html)
		{
			html = Regex.Replace(html, "<br>", "\n", RegexOptions.IgnoreCase);
			return WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", "")).Trim();
		}

		/// <summary>
		/// Lays out the one page; the verses get what room is left. Mono's PostScript output puts
		/// text in the wrong place unless the page is in points, while its bitmaps (the preview,
		/// at a screen's 96 dots an inch) need the default hundredths of an inch; k turns
		/// hundredths into the page's unit.
		/// </summary>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			// A 96 dpi surface (the preview) keeps hundredths of an inch. Anything else is drawn
			// in points, so a margin of 100 hundredths becomes 72 points.
			float k = g.DpiX == 96F ? 1F : .72F;
			if (k < 1F) g.PageUnit = GraphicsUnit.Point;
			RectangleF m = new RectangleF(e.MarginBounds.X * k, e.MarginBounds.Y * k, e.MarginBounds.Width * k, e.MarginBounds.Height * k);
			Brush dark = new SolidBrush(Conf.COLOR_DARK);
			Pen pen = new Pen(Conf.COLOR_DARK);
			Font title = new Font("Tahoma", 16F, FontStyle.Bold), bold = new Font("Tahoma", 9F, FontStyle.Bold), font = new Font("Tahoma", 9F);
			StringFormat center = new StringFormat(), wrap = new StringFormat();
			center.Alignment = center.LineAlignment = StringAlignment.Center;
			wrap.Trimming = StringTrimming.EllipsisWord;
			wrap.FormatFlags = StringFormatFlags.LineLimit;
			// h, one and a half lines, is the height of every table row and every legend swatch.
			float y = m.Top, line = font.GetHeight(g), h = line * 1.5F;
			g.DrawString("Bible Code Oracle", title, dark, m.Left, y);
			y += title.GetHeight(g) + line;
			// the hit's or match's table, its first row as header
			MatchCollection rows = Regex.Matches(hitData, "<tr>(.*?)</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			for (int r = 0; r < rows.Count; r++, y += h) {
				MatchCollection cells = Regex.Matches(rows[r].Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				for (int c = 0; c < cells.Count; c++) {
					// Each row splits the width evenly among its own cells: 4 cells across 650
					// units make each cell 162.5 wide.
					RectangleF cell = new RectangleF(m.Left + c * m.Width / cells.Count, y, m.Width / cells.Count, h);
					// The header fill comes before the border and the text, so both are drawn on
					// top of it.
					if (r == 0) g.FillRectangle(new SolidBrush(Conf.COLOR_LIGHT), cell);
					g.DrawRectangle(pen, cell.X, cell.Y, cell.Width, cell.Height);
					g.DrawString(PlainText(cells[c].Groups[1].Value), r == 0 ? bold : font, Brushes.Black, cell, center);
				}
			}
			// the legend, one swatch a word in its colours
			float x = m.Left;
			y += line;
			foreach (Label l in legend) {
				float w = g.MeasureString(l.Text, bold).Width + line;
				// Starts a new row when a swatch would pass the right margin, but not at the start
				// of a row, so a label wider than the page still gets a row of its own.
				if (x + w > m.Right && x > m.Left) { x = m.Left; y += h + line / 4; }
				g.FillRectangle(new SolidBrush(l.BackColor), x, y, w, h);
				g.DrawString(l.Text, bold, new SolidBrush(l.ForeColor), new RectangleF(x, y, w, h), center);
				x += w + line / 2;
			}
			// Adds the swatch height only when the legend has at least one label.
			y += (legend.Count > 0 ? h : 0) + line;
			// the matrix, as wide as the page, less if the verses would get less than a third of it
			float scale = Math.Min(m.Width / matrix.Width, (m.Bottom - y - m.Height / 3F) / matrix.Height);
			g.DrawImage(matrix, m.Left, y, matrix.Width * scale, matrix.Height * scale);
			g.DrawRectangle(pen, m.Left, y, matrix.Width * scale, matrix.Height * scale);
			y += matrix.Height * scale + line;
			// the verses, each heading in bold; what does not fit on the page is left out
			g.DrawString("Relevant Verses", bold, dark, m.Left, y);
			y += h;
			foreach (string verse in Regex.Split(verses, "<hr>", RegexOptions.IgnoreCase)) {
				// Stops as soon as not even one line fits above the bottom margin.
				if (y + line > m.Bottom) break;
				System.Text.RegularExpressions.Match head = Regex.Match(verse, "^\\s*<b>(.*?)</b>(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				string text = PlainText(head.Success ? head.Groups[2].Value : verse);
				if (head.Success) {
					g.DrawString(PlainText(head.Groups[1].Value), bold, dark, m.Left, y);
					y += line;
				}
				// A block that is only a heading draws no body and leaves no gap after it.
				if (text.Length == 0) continue;
				RectangleF room = new RectangleF(m.Left, y, m.Width, m.Bottom - y);
				g.DrawString(text, font, Brushes.Black, room, wrap);
				// LineLimit and EllipsisWord cut off lines that do not fit in the room, so y moves
				// by the measured height, capped at the room's height.
				y += Math.Min(room.Height, g.MeasureString(text, font, room.Size, wrap).Height) + line / 2;
			}
			// The page is always the last one, whatever is left over.
			e.HasMorePages = false;
		}
	}
}
