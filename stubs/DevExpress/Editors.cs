// Stand-in for DevExpress.XtraEditors: base controls and editors as plain WinForms controls that paint with their appearances.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>Base of every control: border style, look and feel, tooltip controller; colours and font kept in an appearance.</summary>
	public class BaseControl : Control
	{
		BorderStyles borderStyle = BorderStyles.Default;
		ToolTipController toolTipController;

		public BaseControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public virtual BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; Invalidate(); } }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public ToolTipController ToolTipController { get => toolTipController; set { toolTipController = value; value?.Attach(this); } }

		/// <summary>The appearance that holds this control's colours and font.</summary>
		protected virtual AppearanceObject StyleAppearance => null;

		public override Color BackColor
		{
			get => StyleAppearance?.GetBackColor(base.BackColor) ?? base.BackColor;
			set { base.BackColor = value; if (StyleAppearance != null) StyleAppearance.BackColor = value; }
		}

		public override Color ForeColor
		{
			get => StyleAppearance?.GetForeColor(base.ForeColor) ?? base.ForeColor;
			set { base.ForeColor = value; if (StyleAppearance != null) StyleAppearance.ForeColor = value; }
		}

		public override Font Font
		{
			get => StyleAppearance?.GetFont(base.Font) ?? base.Font;
			set { base.Font = value; if (StyleAppearance != null) StyleAppearance.Font = value; }
		}

		protected void DrawBorder(Graphics g, Rectangle bounds, Color color)
		{
			if (BorderStyle == BorderStyles.NoBorder)
				return;
			using (var pen = new Pen(color))
				g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}

		protected static void FillBack(Graphics g, Rectangle bounds, Color color)
		{
			if (color.A == 0)
				return;
			using (var brush = new SolidBrush(color))
				g.FillRectangle(brush, bounds);
		}
	}

	/// <summary>A control with its own Appearance: paints its back colour, border and text.</summary>
	public class BaseStyleControl : BaseControl
	{
		public BaseStyleControl() { Appearance.Changed += (s, e) => Invalidate(); }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		protected override AppearanceObject StyleAppearance => Appearance;

		protected override void OnPaint(PaintEventArgs e)
		{
			FillBack(e.Graphics, ClientRectangle, BackColor);
			DrawBorder(e.Graphics, ClientRectangle, Appearance.GetBorderColor(SystemColors.ControlDark));
			DrawText(e.Graphics, Rectangle.Inflate(ClientRectangle, -1, -1), Text, Font, ForeColor);
			base.OnPaint(e);
		}

		protected void DrawText(Graphics g, Rectangle bounds, string text, Font font, Color color)
		{
			var inner = new Rectangle(bounds.X + Padding.Left, bounds.Y + Padding.Top,
				bounds.Width - Padding.Horizontal, bounds.Height - Padding.Vertical);
			using (var brush = new SolidBrush(color))
			using (var format = Appearance.TextOptions.ToStringFormat())
				g.DrawString(text, font, brush, inner, format);
		}
	}

	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

	public class LabelControl : BaseStyleControl
	{
		LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

		public LabelControl()
		{
			BorderStyle = BorderStyles.NoBorder;
			BackColor = Color.Transparent;
			Appearance.Options.UseBackColor = false;
			Appearance.TextOptions.HAlignment = HorzAlignment.Near;
			AutoSize = true;
		}

		public LabelAutoSizeMode AutoSizeMode { get => autoSizeMode; set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; PerformLayout(); } }

		public override Size GetPreferredSize(Size proposedSize)
		{
			var size = TextRenderer.MeasureText(Text ?? "", Font);
			return new Size(size.Width + Padding.Horizontal + 2, size.Height + Padding.Vertical + 2);
		}

		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); PerformLayout(); }
		protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); PerformLayout(); }
	}

	public class PanelControl : BaseStyleControl
	{
	}

	/// <summary>A panel with a caption bar drawn with AppearanceCaption.</summary>
	public class GroupControl : BaseStyleControl
	{
		public GroupControl() { AppearanceCaption.Changed += (s, e) => Invalidate(); }
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		int CaptionHeight => AppearanceCaption.GetFont(Font).Height + 8;
		public override Rectangle DisplayRectangle => new Rectangle(2, CaptionHeight + 2, Width - 4, Height - CaptionHeight - 4);

		protected override void OnPaint(PaintEventArgs e)
		{
			FillBack(e.Graphics, ClientRectangle, BackColor);
			var caption = new Rectangle(0, 0, Width, CaptionHeight);
			FillBack(e.Graphics, caption, AppearanceCaption.GetBackColor(SystemColors.ControlDark));
			using (var brush = new SolidBrush(AppearanceCaption.GetForeColor(ForeColor)))
				e.Graphics.DrawString(Text, AppearanceCaption.GetFont(Font), brush, 6, 4);
			DrawBorder(e.Graphics, ClientRectangle, Appearance.GetBorderColor(SystemColors.ControlDark));
		}
	}

	public class ProgressBarControl : BaseStyleControl
	{
		int position;
		public ProgressBarControl() { Height = 18; }
		/// <summary>
		/// Position is clamped to the fixed range 0 to 100, so 150 becomes 100 and -5 becomes 0. In
		/// DevExpress the range comes from Properties.Minimum and Properties.Maximum, which default
		/// to 0 and 100.
		/// </summary>
		public int Position { get => position; set { position = Math.Max(0, Math.Min(100, value)); Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			FillBack(e.Graphics, ClientRectangle, BackColor);
			DrawBar(e.Graphics, new Rectangle(0, 0, Width * position / 100, Height));
			DrawBorder(e.Graphics, ClientRectangle, Appearance.GetBorderColor(SystemColors.ControlDark));
		}

		/// <summary>Fills the done part of the bar.</summary>
		protected virtual void DrawBar(Graphics g, Rectangle bar) => FillBack(g, bar, Appearance.GetForeColor(SystemColors.Highlight));
	}

	public class MarqueeProgressBarControl : ProgressBarControl
	{
		readonly Timer timer = new Timer { Interval = 100 };
		/// <summary>
		/// The marquee here moves Position forward by 5 every 100 ms and wraps around, so 95
		/// becomes 0. In DevExpress a marquee bar animates on its own, at the speed set by
		/// Properties.MarqueeAnimationSpeed, and does not change Position.
		/// </summary>
		public MarqueeProgressBarControl() { timer.Tick += (s, e) => Position = (Position + 5) % 100; timer.Start(); }
		protected override void Dispose(bool disposing) { if (disposing) timer.Dispose(); base.Dispose(disposing); }
	}

	/// <summary>A line across the middle of the control.</summary>
	public class SeparatorControl : BaseControl
	{
		public Color LineColor { get; set; } = SystemColors.ControlDark;
		public Orientation LineOrientation { get; set; } = Orientation.Horizontal;

		protected override void OnPaint(PaintEventArgs e)
		{
			FillBack(e.Graphics, ClientRectangle, BackColor);
			var area = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
			using (var pen = new Pen(LineColor))
			{
				if (LineOrientation == Orientation.Vertical)
					e.Graphics.DrawLine(pen, area.X + area.Width / 2, area.Top, area.X + area.Width / 2, area.Bottom);
				else
					e.Graphics.DrawLine(pen, area.Left, area.Y + area.Height / 2, area.Right, area.Y + area.Height / 2);
			}
		}
	}

	/// <summary>A form whose background is painted from its Appearance (BackColor to BackColor2).</summary>
	public class XtraForm : Form
	{
		public XtraForm() { Appearance.Changed += (s, e) => Invalidate(); }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			XtraUserControl.PaintAppearance(e, this, Appearance);
		}
	}

	public class XtraUserControl : UserControl
	{
		public XtraUserControl() { Appearance.Changed += (s, e) => Invalidate(); }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			PaintAppearance(e, this, Appearance);
		}

		internal static void PaintAppearance(PaintEventArgs e, Control control, AppearanceObject appearance)
		{
			var back = appearance.GetBackColor(control.BackColor);
			var back2 = appearance.BackColor2.IsEmpty ? back : appearance.BackColor2;
			if (control.ClientSize.Width <= 0 || control.ClientSize.Height <= 0 || back.A == 0 && back2.A == 0)
				return;
			using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(control.ClientRectangle, back, back2, 90f))
				e.Graphics.FillRectangle(brush, control.ClientRectangle);
		}
	}
}
