// Stand-in for TD.Eyefinder.NavigationBar and TD.Eyefinder.NavigationPane (a third-party
// Outlook-style navigation bar that cannot be had). Written from how BCracker.cs uses it:
// a header with the selected pane's title, the selected pane under it, and one button per
// pane stacked at the bottom. Buttons follow the order in which the panes were added.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TD.Eyefinder {
	/// <summary>A page of the navigation bar: a plain container with a title and two images.</summary>
	public class NavigationPane : Panel {
		private Image largeImage;
		private Image smallImage;

		public Image LargeImage {
			get { return largeImage; }
			set { largeImage = value; RepaintBar(); }
		}

		public Image SmallImage {
			get { return smallImage; }
			set { smallImage = value; RepaintBar(); }
		}

		protected override void OnTextChanged(EventArgs e) {
			base.OnTextChanged(e);
			RepaintBar();
		}

		private void RepaintBar() {
			if (Parent != null) Parent.Invalidate();
		}
	}

	/// <summary>Shows one NavigationPane at a time and a button for each pane.</summary>
	public class NavigationBar : Control {
		private static readonly Color Dark = Color.FromArgb(56, 97, 117);
		private static readonly Color Light = Color.FromArgb(189, 220, 235);
		private static readonly Color Mid = Color.FromArgb(37, 131, 176);
		private const int ButtonHeight = 28;

		private readonly List<NavigationPane> panes = new List<NavigationPane>();
		private NavigationPane selectedPane;
		private Font headerFont;
		private Font paneFont;
		private int hoverIndex = -1;

		public event EventHandler SelectedPaneChanged;

		public NavigationBar() {
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			Dock = DockStyle.Left;
			ShowPanes = 8;
			headerFont = new Font(Font.FontFamily, 12F, FontStyle.Bold);
			paneFont = new Font(Font, FontStyle.Bold);
		}

		public string AddRemoveButtonsText { get; set; }
		public string FewerButtonsText { get; set; }
		public string MoreButtonsText { get; set; }
		public string PaneOptionsText { get; set; }
		public bool DrawActionsButton { get; set; }
		public int ShowPanes { get; set; }

		public Font HeaderFont {
			get { return headerFont; }
			set { headerFont = value; PerformLayout(); Invalidate(); }
		}

		public Font PaneFont {
			get { return paneFont; }
			set { paneFont = value; Invalidate(); }
		}

		/// <summary>The pane shown; setting another pane shows it and raises SelectedPaneChanged.</summary>
		public NavigationPane SelectedPane {
			get { return selectedPane; }
			set {
				if (value == selectedPane) return;
				selectedPane = value;
				ShowSelected();
				OnSelectedPaneChanged(EventArgs.Empty);
			}
		}

		protected virtual void OnSelectedPaneChanged(EventArgs e) {
			EventHandler handler = SelectedPaneChanged;
			if (handler != null) handler(this, e);
		}

		protected override void OnControlAdded(ControlEventArgs e) {
			base.OnControlAdded(e);
			NavigationPane pane = e.Control as NavigationPane;
			if (pane == null || panes.Contains(pane)) return;
			panes.Add(pane);
			if (selectedPane == null) selectedPane = pane;
			ShowSelected();
		}

		protected override void OnControlRemoved(ControlEventArgs e) {
			base.OnControlRemoved(e);
			NavigationPane pane = e.Control as NavigationPane;
			if (pane == null || !panes.Remove(pane)) return;
			if (pane == selectedPane) {
				selectedPane = null;
				SelectedPane = panes.Count > 0 ? panes[0] : null;
			}
			else ShowSelected();
		}

		private void ShowSelected() {
			foreach (NavigationPane pane in panes)
				pane.Visible = pane == selectedPane;
			PerformLayout();
			Invalidate();
		}

		private int HeaderHeight {
			get { return HeaderFont.Height + 8; }
		}

		private Rectangle ButtonRect(int index) {
			int top = ClientSize.Height - 1 - (panes.Count - index) * ButtonHeight;
			return new Rectangle(1, top, ClientSize.Width - 2, ButtonHeight);
		}

		private int ButtonAt(Point p) {
			for (int i = 0; i < panes.Count; i++)
				if (ButtonRect(i).Contains(p)) return i;
			return -1;
		}

		// The panes are placed here rather than by docking, so a pane's own Dock value is ignored.
		protected override void OnLayout(LayoutEventArgs levent) {
			int top = HeaderHeight;
			int bottom = ClientSize.Height - 1 - panes.Count * ButtonHeight;
			Rectangle area = new Rectangle(1, top, Math.Max(0, ClientSize.Width - 2), Math.Max(0, bottom - top));
			foreach (NavigationPane pane in panes)
				if (pane.Bounds != area) pane.Bounds = area;
		}

		protected override void OnPaint(PaintEventArgs e) {
			Graphics g = e.Graphics;
			Rectangle client = ClientRectangle;
			if (client.Width <= 2 || client.Height <= 2) return;
			g.Clear(Light);
			Rectangle header = new Rectangle(0, 0, client.Width, HeaderHeight);
			using (Brush b = new SolidBrush(Dark)) g.FillRectangle(b, header);
			if (selectedPane != null)
				TextRenderer.DrawText(g, selectedPane.Text.Trim(), HeaderFont, new Rectangle(6, 0, client.Width - 8, header.Height),
					Color.White, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			using (Pen border = new Pen(Dark)) {
				for (int i = 0; i < panes.Count; i++) DrawButton(g, i, border);
				g.DrawRectangle(border, 0, 0, client.Width - 1, client.Height - 1);
			}
		}

		private void DrawButton(Graphics g, int index, Pen border) {
			Rectangle r = ButtonRect(index);
			NavigationPane pane = panes[index];
			bool selected = pane == selectedPane;
			Color top = selected ? Mid : (index == hoverIndex ? Color.White : Color.FromArgb(225, 240, 247));
			Color bottom = selected ? Dark : Light;
			using (Brush b = new LinearGradientBrush(r, top, bottom, LinearGradientMode.Vertical))
				g.FillRectangle(b, r);
			g.DrawLine(border, r.Left, r.Top, r.Right, r.Top);
			Image img = pane.SmallImage ?? pane.LargeImage;
			if (img != null) {
				int size = Math.Min(ButtonHeight - 6, Math.Max(img.Width, img.Height));
				g.DrawImage(img, new Rectangle(r.Left + 6, r.Top + (r.Height - size) / 2, size, size));
			}
			Rectangle text = new Rectangle(r.Left + ButtonHeight + 4, r.Top, r.Width - ButtonHeight - 6, r.Height);
			TextRenderer.DrawText(g, pane.Text.Trim(), PaneFont, text, selected ? Color.White : Dark,
				TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			int index = ButtonAt(e.Location);
			Cursor = index >= 0 ? Cursors.Hand : Cursors.Default;
			if (index != hoverIndex) {
				hoverIndex = index;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			hoverIndex = -1;
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e) {
			base.OnMouseClick(e);
			int index = e.Button == MouseButtons.Left ? ButtonAt(e.Location) : -1;
			if (index >= 0) SelectedPane = panes[index];
		}
	}
}
