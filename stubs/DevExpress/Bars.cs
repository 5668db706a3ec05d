// Stand-in for DevExpress.XtraBars: a bar manager whose items are shown in one bar docked at the top of its form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraBars
{
	public enum BarLinkState { Normal, Highlighted, Pressed }

	public class BarAndDockingController : Component
	{
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
	}

	public class BarItemAppearances
	{
		public AppearanceObject Normal { get; } = new AppearanceObject();
		public AppearanceObject Hovered { get; } = new AppearanceObject();
		public AppearanceObject Pressed { get; } = new AppearanceObject();
		public AppearanceObject Disabled { get; } = new AppearanceObject();
		public void SetFont(Font font) { Normal.Font = Hovered.Font = Pressed.Font = Disabled.Font = font; }
	}

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
		public BarItem Item { get; }
		public BarItemLink Link { get; }
	}

	public class BarItemCustomDrawEventArgs : EventArgs
	{
		public BarItemCustomDrawEventArgs(Graphics graphics, BarLinkViewInfo linkInfo, BarLinkState state)
		{
			Graphics = graphics; LinkInfo = linkInfo; State = state;
		}
		public Graphics Graphics { get; }
		public BarLinkViewInfo LinkInfo { get; }
		public BarLinkState State { get; }
		public Rectangle Bounds => LinkInfo.Bounds;
		public Rectangle GlyphBounds => LinkInfo.GlyphBounds;
	}

	/// <summary>An item of a bar: its caption, appearance and its one link.</summary>
	public class BarItem : Component
	{
		/// <summary>
		/// Each item gets exactly one link, made here through the virtual CreateLink, so a
		/// BarEditItem gets a BarEditItemLink. In DevExpress, links are created when an item is
		/// placed on a bar, and one item can have several in its Links collection.
		/// </summary>
		public BarItem() { Link = CreateLink(); }
		public string Caption { get; set; }
		public bool BeginGroup { get; set; }
		public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
		public BarItemLink Link { get; }
		public event EventHandler<ItemClickEventArgs> ItemClick;
		protected virtual BarItemLink CreateLink() => new BarItemLink(this);
		internal void OnItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);
	}

	public class BarButtonItem : BarItem
	{
	}

	public class BarEditItem : BarItem
	{
		public object EditValue { get; set; }
		public int EditWidth { get; set; } = 160;
		public int EditHeight { get; set; } = 20;
		protected override BarItemLink CreateLink() => new BarEditItemLink(this);
	}

	public class BarItemLink
	{
		public BarItemLink(BarItem item) { Item = item; }
		public BarItem Item { get; }
		public Rectangle Bounds { get; internal set; }
	}

	public class BarEditItemLink : BarItemLink
	{
		public BarEditItemLink(BarEditItem item) : base(item) { }
		public BaseEdit ActiveEditor { get; internal set; }
	}

	/// <summary>Holds the items and shows them on a bar docked at the top of Form.</summary>
	public class BarManager : Component
	{
		Control form;
		public List<BarItem> Items { get; } = new List<BarItem>();
		public BarAndDockingController Controller { get; set; }
		public event EventHandler<BarItemCustomDrawEventArgs> CustomDrawItem;

		public Control Form
		{
			get => form;
			set { form = value; form.Controls.Add(new BarDockControl(this) { Dock = DockStyle.Top }); }
		}

		internal void OnCustomDrawItem(BarItemCustomDrawEventArgs e) => CustomDrawItem?.Invoke(this, e);

		internal void OnItemClick(BarItem item) => item.OnItemClick(new ItemClickEventArgs(item, item.Link));
	}

	/// <summary>The bar: lays out the links in a row, asks for custom drawing, paints them and starts edits on click.</summary>
	public class BarDockControl : Control
	{
		readonly List<BarLinkViewInfo> infos = new List<BarLinkViewInfo>();
		Point mouse = new Point(-1, -1);

		public BarDockControl(BarManager manager)
		{
			Manager = manager;
			Height = 40;
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public BarManager Manager { get; }

		void Arrange(Graphics g)
		{
			infos.Clear();
			var x = 4;
			foreach (var item in Manager.Items)
			{
				var info = item is BarEditItem ? new BarEditLinkViewInfo(item.Link) : new BarLinkViewInfo(item.Link);
				if (item.BeginGroup)
				{
					info.Rects.ExtRectangles.Add(new RectInfo { Rect = new Rectangle(x, 6, 2, Height - 12), Type = RectInfoType.Separator });
					x += 8;
				}
				var width = item is BarEditItem edit ? edit.EditWidth : (int)g.MeasureString(item.Caption ?? "", item.ItemAppearance.Normal.GetFont(Font)).Width + 16;
				info.Bounds = item.Link.Bounds = new Rectangle(x, 2, width, Height - 4);
				info.GlyphBounds = new Rectangle(x, 2, 0, Height - 4);
				if (info is BarEditLinkViewInfo editInfo)
				{
					var height = ((BarEditItem)item).EditHeight;
					editInfo.EditRectangle = new Rectangle(x, (Height - height) / 2, width, height);
				}
				infos.Add(info);
				x += width + 4;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			var g = e.Graphics;
			Arrange(g);
			using (var back = new SolidBrush(BackColor)) g.FillRectangle(back, ClientRectangle);
			foreach (var info in infos)
			{
				// Only Normal or Highlighted ever reaches CustomDrawItem here, and Pressed is
				// never passed; DevExpress also reports the pressed state while the mouse is held
				// down on a link.
				var state = info.Bounds.Contains(mouse) ? BarLinkState.Highlighted : BarLinkState.Normal;
				Manager.OnCustomDrawItem(new BarItemCustomDrawEventArgs(g, info, state));
				foreach (var rect in info.Rects.ExtRectangles.Where(r => r.Type == RectInfoType.Separator))
					using (var pen = new Pen(SystemColors.ControlDark)) g.DrawLine(pen, rect.Rect.X, rect.Rect.Y, rect.Rect.X, rect.Rect.Bottom);
				var item = info.Link.Item;
				var look = state == BarLinkState.Highlighted ? item.ItemAppearance.Hovered : item.ItemAppearance.Normal;
				var font = look.GetFont(item.ItemAppearance.Normal.GetFont(Font));
				var fore = look.GetForeColor(item.ItemAppearance.Normal.GetForeColor(ForeColor));
				if (info is BarEditLinkViewInfo editInfo)
				{
					var a = editInfo.EditViewInfo.Appearance;
					using (var brush = new SolidBrush(a.GetBackColor(SystemColors.Window))) g.FillRectangle(brush, editInfo.EditRectangle);
					if (editInfo.EditViewInfo.DefaultBorderStyle != XtraEditors.Controls.BorderStyles.NoBorder)
						using (var pen = new Pen(a.GetBorderColor(SystemColors.ControlDark)))
							g.DrawRectangle(pen, editInfo.EditRectangle.X, editInfo.EditRectangle.Y, editInfo.EditRectangle.Width - 1, editInfo.EditRectangle.Height - 1);
					using (var brush = new SolidBrush(fore))
						g.DrawString(((BarEditItem)item).EditValue?.ToString() ?? item.Caption, font, brush, editInfo.EditRectangle.X + 4, editInfo.EditRectangle.Y + (editInfo.EditRectangle.Height - font.Height) / 2);
				}
				else
				{
					if (state == BarLinkState.Highlighted && look.Options.UseBackColor)
						using (var brush = new SolidBrush(look.BackColor)) g.FillRectangle(brush, info.Bounds);
					using (var brush = new SolidBrush(fore))
						g.DrawString(item.Caption, font, brush, info.Bounds.X + 8, info.Bounds.Y + (info.Bounds.Height - font.Height) / 2);
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e) { mouse = e.Location; Invalidate(); base.OnMouseMove(e); }
		protected override void OnMouseLeave(EventArgs e) { mouse = new Point(-1, -1); Invalidate(); base.OnMouseLeave(e); }

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			var info = infos.FirstOrDefault(i => i.Bounds.Contains(e.Location));
			if (info == null)
				return;
			if (info.Link is BarEditItemLink link && link.ActiveEditor == null)
			{
				var item = (BarEditItem)link.Item;
				var editor = new TextEdit { Bounds = ((BarEditLinkViewInfo)info).EditRectangle, Text = item.EditValue?.ToString() };
				editor.Leave += (s, a) => { item.EditValue = editor.Text; Controls.Remove(editor); link.ActiveEditor = null; Invalidate(); };
				Controls.Add(editor);
				link.ActiveEditor = editor;
				editor.Focus();
			}
			Manager.OnItemClick(info.Link.Item);
		}
	}
}

namespace DevExpress.XtraBars.ViewInfo
{
	public enum RectInfoType { Glyph, Separator }

	public class RectInfo
	{
		public Rectangle Rect;
		public RectInfoType Type;
	}

	public class BarLinkRects
	{
		public List<RectInfo> ExtRectangles { get; } = new List<RectInfo>();
	}

	public class BarLinkViewInfo
	{
		public BarLinkViewInfo(BarItemLink link) { Link = link; }
		public BarItemLink Link { get; }
		public BarLinkRects Rects { get; } = new BarLinkRects();
		public Rectangle Bounds { get; set; }
		public Rectangle GlyphBounds { get; set; }
	}

	public class BarEditLinkViewInfo : BarLinkViewInfo
	{
		public BarEditLinkViewInfo(BarItemLink link) : base(link) { }
		public Rectangle EditRectangle { get; set; }
		public BaseEditViewInfo EditViewInfo { get; } = new BaseEditViewInfo();
		/// <summary>Keeps the edit rectangle inside the link.</summary>
		public void UpdateViewInfo() => EditRectangle = Rectangle.Intersect(EditRectangle, Bounds);
	}
}
