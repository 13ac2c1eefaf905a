// Stand-in for Compona.Windows.Forms.FormatLabelControl and Compona.Windows.Forms.BorderStyle
// (a third-party HTML label that cannot be had). Written from how CtlSearch.cs and CtlBible.cs
// use it: it shows a little HTML (<b>, <br>, <hr>, <table>/<tr>/<td>; other tags are ignored),
// wraps words and scrolls vertically. The text is laid out once per change of text, size or
// font, and only the visible lines are painted.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Compona.Windows.Forms {
	public enum BorderStyle { None, FixedSingle }

	public class FormatLabelControl : Control {
		private enum Kind { Word, Space, Break, Rule, Table, Row, Cell, EndRow }

		private class Token {
			public Kind Kind;
			public string Text;
			public bool Bold;
			public float Percent;		// cell width from width='N%', 0 when not given
			public bool Center;			// cell align='center'
			public Color Border;		// row: border colour of its table, Empty for none
		}

		private class Run {
			public float X, Y;
			public string Text;
			public bool Bold;
			public Run(float x, float y, string text, bool bold) { X = x; Y = y; Text = text; Bold = bold; }
		}

		// A line of text, a rule, or a whole table row (then Cells holds the cell frames).
		private class Line {
			public float Y, H;
			public bool Rule;
			public List<Run> Runs = new List<Run>();
			public RectangleF[] Cells;
			public Color Border;
			public Line(float y, float h) { Y = y; H = h; }
		}

		private const float Pad = 4, CellPad = 3;
		private static readonly Bitmap measureBitmap = new Bitmap(1, 1);
		private static readonly Graphics measure = Graphics.FromImage(measureBitmap);
		private readonly List<Token> tokens = new List<Token>();
		private readonly Dictionary<string, float>[] widths = { new Dictionary<string, float>(), new Dictionary<string, float>() };
		private readonly VScrollBar vScroll = new VScrollBar();
		private List<Line> lines = new List<Line>();
		private Font boldFont;
		private float lineHeight, spaceWidth, textRight, contentHeight;
		private bool wordWrap = true;
		private ScrollBars scrollBars = ScrollBars.Vertical;
		private BorderStyle borderStyle = BorderStyle.None;

		public FormatLabelControl() {
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			vScroll.Visible = false;
			vScroll.ValueChanged += delegate { Invalidate(); };
			Controls.Add(vScroll);
			BorderColor = Color.Black;
		}

		public bool AutoSizeHorizontal { get; set; }
		public bool AutoSizeVertical { get; set; }
		public Color BorderColor { get; set; }
		public ImageList ImageList { get; set; }
		public Color Link_Color { get; set; }
		public Color Link_Color_Hover { get; set; }
		public bool Link_UnderLine { get; set; }
		public bool Link_UnderLine_Hover { get; set; }

		public BorderStyle BorderStyle {
			get { return borderStyle; }
			set { borderStyle = value; Invalidate(); }
		}

		/// <summary>A vertical scroll bar appears when this includes Vertical; there is no horizontal one.</summary>
		public ScrollBars ScrollBars {
			get { return scrollBars; }
			set { scrollBars = value; Reflow(); }
		}

		public bool WordWrap {
			get { return wordWrap; }
			set { wordWrap = value; Reflow(); }
		}

		protected override void OnTextChanged(EventArgs e) {
			base.OnTextChanged(e);
			Parse(Text ?? "");
			vScroll.Value = 0;
			Reflow();
		}

		protected override void OnFontChanged(EventArgs e) {
			base.OnFontChanged(e);
			widths[0].Clear();
			widths[1].Clear();
			boldFont = null;
			Reflow();
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			Reflow();
		}

		// Turns the HTML into a flat list of words, spaces, breaks and table marks.
		private void Parse(string html) {
			tokens.Clear();
			int bold = 0, i = 0;
			Color border = Color.Empty;
			while (i < html.Length) {
				char c = html[i];
				int close = c == '<' ? html.IndexOf('>', i) : -1;
				if (close > i) {
					ReadTag(html.Substring(i + 1, close - i - 1), ref bold, ref border);
					i = close + 1;
				}
				else if (IsBlank(c)) {
					if (tokens.Count == 0 || tokens[tokens.Count - 1].Kind != Kind.Space) Add(Kind.Space);
					i++;
				}
				else {
					int j = i + 1;
					while (j < html.Length && html[j] != '<' && !IsBlank(html[j])) j++;
					Token t = Add(Kind.Word);
					t.Text = WebUtility.HtmlDecode(html.Substring(i, j - i));
					t.Bold = bold > 0;
					i = j;
				}
			}
		}

		private void ReadTag(string tag, ref int bold, ref Color border) {
			bool closing = tag.StartsWith("/");
			switch (Regex.Match(tag, @"^/?\s*(\w+)").Groups[1].Value.ToLowerInvariant()) {
				case "b": case "strong": bold = Math.Max(0, bold + (closing ? -1 : 1)); break;
				case "br": Add(Kind.Break); break;
				case "hr": Add(Kind.Rule); break;
				case "table":
					Add(Kind.Table);
					if (closing) break;
					string size = Attr(tag, "border"), color = Attr(tag, "bordercolor");
					border = size == null || size == "0" ? Color.Empty : Color.Gray;
					try { if (border != Color.Empty && color != null) border = ColorTranslator.FromHtml(color); }
					catch (Exception) { }
					break;
				case "tr": Add(closing ? Kind.EndRow : Kind.Row).Border = border; break;
				case "td": case "th":
					if (closing) break;
					Token cell = Add(Kind.Cell);
					string width = Attr(tag, "width"), align = Attr(tag, "align");
					float p;
					if (width != null && width.EndsWith("%") && float.TryParse(width.TrimEnd('%'), out p)) cell.Percent = p;
					cell.Center = align != null && align.ToLowerInvariant() == "center";
					break;
			}
		}

		private static string Attr(string tag, string name) {
			Match m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(?:'([^']*)'|""([^""]*)""|([^\s'""]+))", RegexOptions.IgnoreCase);
			return m.Success ? m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value : null;
		}

		private static bool IsBlank(char c) {
			return c == ' ' || c == '\t' || c == '\r' || c == '\n';
		}

		private Token Add(Kind kind) {
			Token t = new Token();
			t.Kind = kind;
			tokens.Add(t);
			return t;
		}

		private float Measure(string word, bool bold) {
			Dictionary<string, float> cache = widths[bold ? 1 : 0];
			float w;
			if (!cache.TryGetValue(word, out w))
				cache[word] = w = measure.MeasureString(word, bold ? boldFont : Font, PointF.Empty, StringFormat.GenericTypographic).Width;
			return w;
		}

		// Lays the tokens out into lines, narrower again when a scroll bar turns out to be needed.
		private void Reflow() {
			if (boldFont == null) {
				boldFont = new Font(Font, FontStyle.Bold);
				lineHeight = Font.Height;
				spaceWidth = Measure("x x", false) - Measure("xx", false);
			}
			int barWidth = SystemInformation.VerticalScrollBarWidth;
			Build(ClientSize.Width);
			bool needBar = (scrollBars & ScrollBars.Vertical) != 0 && contentHeight > ClientSize.Height;
			if (needBar) Build(ClientSize.Width - barWidth);
			vScroll.Visible = needBar;
			vScroll.Value = needBar ? Math.Max(0, Math.Min(vScroll.Value, (int)contentHeight - ClientSize.Height)) : 0;
			vScroll.LargeChange = Math.Max(1, ClientSize.Height);
			vScroll.SmallChange = Math.Max(1, (int)lineHeight);
			vScroll.Maximum = Math.Max(1, (int)contentHeight);
			vScroll.SetBounds(ClientSize.Width - barWidth, 0, barWidth, ClientSize.Height);
			Invalidate();
		}

		private void Build(int clientWidth) {
			lines = new List<Line>();
			textRight = Math.Max(Pad + 20, clientWidth - Pad);
			float y = Pad;
			int i = 0;
			while (i < tokens.Count) {
				if (tokens[i].Kind == Kind.Row) { i = Row(i, ref y); continue; }
				int end = i;
				while (end < tokens.Count && tokens[end].Kind != Kind.Row) end++;
				y = Flow(i, end, Pad, textRight, y, false, lines);
				i = end;
			}
			contentHeight = y + Pad;
		}

		// One table row becomes one line; its cells share the width by their percentages.
		private int Row(int i, ref float y) {
			List<int> starts = new List<int>();
			int end = i + 1;
			for (; end < tokens.Count && tokens[end].Kind != Kind.Row && tokens[end].Kind != Kind.EndRow && tokens[end].Kind != Kind.Table; end++)
				if (tokens[end].Kind == Kind.Cell) starts.Add(end);
			float total = 0, x = Pad, bottom = y + lineHeight;
			foreach (int s in starts) total += tokens[s].Percent;
			foreach (int s in starts) if (tokens[s].Percent <= 0) total = 0;
			Line row = new Line(y, 0);
			row.Border = tokens[i].Border;
			row.Cells = new RectangleF[starts.Count];
			List<Line> inner = new List<Line>();
			for (int c = 0; c < starts.Count; c++) {
				float w = (textRight - Pad) * (total > 0 ? tokens[starts[c]].Percent / total : 1f / starts.Count);
				int stop = c + 1 < starts.Count ? starts[c + 1] : end;
				bottom = Math.Max(bottom, Flow(starts[c] + 1, stop, x + CellPad, x + w - CellPad, y + CellPad, tokens[starts[c]].Center, inner));
				row.Cells[c] = new RectangleF(x, y, w, 0);
				x += w;
			}
			foreach (Line l in inner) row.Runs.AddRange(l.Runs);
			row.H = bottom + CellPad - y;
			for (int c = 0; c < starts.Count; c++) row.Cells[c].Height = row.H;
			lines.Add(row);
			y += row.H;
			return end < tokens.Count && tokens[end].Kind == Kind.EndRow ? end + 1 : end;
		}

		// Places the words of tokens [start, end) between x0 and x1 from y down; returns the new y.
		private float Flow(int start, int end, float x0, float x1, float y, bool center, List<Line> output) {
			Line line = new Line(y, lineHeight);
			float x = x0;
			bool space = false;
			for (int i = start; i < end; i++) {
				Token t = tokens[i];
				if (t.Kind == Kind.Space) space = true;
				else if (t.Kind == Kind.Word) {
					float w = Measure(t.Text, t.Bold), gap = space && x > x0 ? spaceWidth : 0;
					if (wordWrap && x > x0 && x + gap + w > x1) {
						y = Finish(line, x, x1, center, output);
						line = new Line(y, lineHeight);
						x = x0;
						gap = 0;
					}
					line.Runs.Add(new Run(x + gap, y, t.Text, t.Bold));
					x += gap + w;
					space = false;
				}
				else if (t.Kind == Kind.Break || t.Kind == Kind.Rule || (t.Kind == Kind.Table && line.Runs.Count > 0)) {
					if (line.Runs.Count > 0 || t.Kind == Kind.Break) y = Finish(line, x, x1, center, output);
					if (t.Kind == Kind.Rule) {
						Line rule = new Line(y, lineHeight / 2 + 2);
						rule.Rule = true;
						output.Add(rule);
						y += rule.H;
					}
					line = new Line(y, lineHeight);
					x = x0;
					space = false;
				}
			}
			return line.Runs.Count > 0 ? Finish(line, x, x1, center, output) : y;
		}

		private static float Finish(Line line, float right, float x1, bool center, List<Line> output) {
			if (line.Runs.Count > 0) output.Add(line);
			if (center && right < x1)
				foreach (Run r in line.Runs) r.X += (x1 - right) / 2;
			return line.Y + line.H;
		}

		protected override void OnPaint(PaintEventArgs e) {
			Graphics g = e.Graphics;
			float top = vScroll.Value, bottom = top + ClientSize.Height;
			int lo = 0, hi = lines.Count;
			while (lo < hi) {
				int mid = (lo + hi) / 2;
				if (lines[mid].Y + lines[mid].H < top) lo = mid + 1; else hi = mid;
			}
			g.TranslateTransform(0, -top);
			using (Brush fore = new SolidBrush(ForeColor))
			using (Pen rule = new Pen(Color.FromArgb(128, ForeColor))) {
				for (int i = lo; i < lines.Count && lines[i].Y < bottom; i++) {
					Line line = lines[i];
					if (line.Rule) g.DrawLine(rule, Pad, line.Y + line.H / 2, textRight, line.Y + line.H / 2);
					if (line.Cells != null && line.Cells.Length > 0 && line.Border != Color.Empty)
						using (Pen pen = new Pen(line.Border)) g.DrawRectangles(pen, line.Cells);
					foreach (Run r in line.Runs)
						g.DrawString(r.Text, r.Bold ? boldFont : Font, fore, r.X, r.Y, StringFormat.GenericTypographic);
				}
			}
			g.ResetTransform();
			if (borderStyle != BorderStyle.None)
				using (Pen pen = new Pen(BorderColor)) g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			Focus();
		}

		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);
			int max = vScroll.Maximum - vScroll.LargeChange + 1;
			if (vScroll.Visible) vScroll.Value = Math.Max(0, Math.Min(max, vScroll.Value - e.Delta / 120 * 3 * vScroll.SmallChange));
		}
	}
}
