// Stand-in for DevExpress.XtraTab: a tab control painting its page headers with each page's header appearances.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
	public class PageAppearance
	{
		public AppearanceObject Header { get; } = new AppearanceObject();
		public AppearanceObject HeaderActive { get; } = new AppearanceObject();
		public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
	}

	public class XtraTabPage : Panel
	{
		public PageAppearance Appearance { get; } = new PageAppearance();
	}

	/// <summary>Headers in a row along the top; the selected page fills the rest.</summary>
	public class XtraTabControl : Control
	{
		XtraTabPage selected;

		public XtraTabControl()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		/// <summary>
		/// Adding a page to this list directly neither places, parents nor hides it; only AddPage
		/// does that here, whereas DevExpress's TabPages.Add does it itself.
		/// </summary>
		public List<XtraTabPage> TabPages { get; } = new List<XtraTabPage>();
		int HeaderHeight => Font.Height + 14;
		protected virtual int FirstHeaderOffset => 0;

		public XtraTabPage SelectedTabPage
		{
			get => selected;
			set { selected = value; foreach (var page in TabPages) page.Visible = page == value; Invalidate(); }
		}

		public void AddPage(XtraTabPage page)
		{
			TabPages.Add(page);
			page.Bounds = new Rectangle(0, HeaderHeight, Width, Height - HeaderHeight);
			page.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(page);
			if (selected == null) SelectedTabPage = page; else page.Visible = false;
		}

		IEnumerable<(XtraTabPage Page, Rectangle Bounds, AppearanceObject Look)> Headers(Graphics g)
		{
			var x = FirstHeaderOffset;
			foreach (var page in TabPages)
			{
				var look = !page.Enabled ? page.Appearance.HeaderDisabled : page == selected ? page.Appearance.HeaderActive : page.Appearance.Header;
				var font = look.GetFont(page.Appearance.Header.GetFont(Font));
				var width = (int)g.MeasureString(page.Text, font).Width + 24;
				yield return (page, new Rectangle(x, 0, width, HeaderHeight), look);
				x += width + 2;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			using (var back = new SolidBrush(BackColor)) e.Graphics.FillRectangle(back, ClientRectangle);
			foreach (var (page, bounds, look) in Headers(e.Graphics).ToList())
			{
				var header = page.Appearance.Header;
				var backColor = look.GetBackColor(page == selected ? SystemColors.Highlight : SystemColors.Control);
				using (var brush = new SolidBrush(backColor)) e.Graphics.FillRectangle(brush, bounds);
				var fore = look.GetForeColor(header.GetForeColor(page.Enabled ? ForeColor : SystemColors.GrayText));
				using (var brush = new SolidBrush(fore))
				using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
					e.Graphics.DrawString(page.Text, look.GetFont(header.GetFont(Font)), brush, bounds, format);
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			using (var g = CreateGraphics())
				foreach (var (page, bounds, _) in Headers(g).ToList())
					if (bounds.Contains(e.Location) && page.Enabled) SelectedTabPage = page;
		}
	}
}
