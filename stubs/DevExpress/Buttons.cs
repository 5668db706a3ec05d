// Stand-in for the DevExpress.XtraEditors buttons and their view info: a button painted with the appearance of its state.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
	public enum ImageLocation { Default, MiddleLeft, TopCenter, MiddleCenter }
	public enum ImageAlignToText { None, LeftCenter, TopCenter }
	public enum DropDownArrowStyle { Default, Show, SplitButton, Hide }

	public class SimpleButtonImageOptions
	{
		public Image Image { get; set; }
		public int ImageToTextIndent { get; set; } = 4;
	}

	public class BaseButton : BaseStyleControl
	{
	}

	/// <summary>A push button: tracks its hot, pressed and focused state and paints with the appearance of that state.</summary>
	public class SimpleButton : BaseButton
	{
		bool hot, pressed;

		public SimpleButton()
		{
			Size = new Size(75, 23);
			SetStyle(ControlStyles.Selectable, true);
			Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			foreach (var appearance in new[] { AppearanceDisabled, AppearancePressed, AppearanceHovered })
				appearance.Changed += (s, e) => Invalidate();
		}

		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
		public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
		public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
		public Image Image { get => ImageOptions.Image; set { ImageOptions.Image = value; Invalidate(); } }
		public ImageLocation ImageLocation { get; set; }
		public ImageAlignToText ImageToTextAlignment { get; set; }
		public SimpleButtonViewInfo ViewInfo => new SimpleButtonViewInfo(State);

		ObjectState State => !Enabled ? ObjectState.Disabled
			: pressed ? ObjectState.Pressed
			: (hot ? ObjectState.Hot : ObjectState.Normal) | (Focused ? ObjectState.Selected : ObjectState.Normal);

		public override Size GetPreferredSize(Size proposedSize)
		{
			var text = TextRenderer.MeasureText(Text ?? "", Font);
			var image = Image == null ? 0 : Image.Width + ImageOptions.ImageToTextIndent;
			return new Size(text.Width + image + Padding.Horizontal + 8, Math.Max(Height, text.Height + Padding.Vertical + 6));
		}

		protected override void OnMouseEnter(EventArgs e) { hot = true; Invalidate(); base.OnMouseEnter(e); }
		protected override void OnMouseLeave(EventArgs e) { hot = pressed = false; Invalidate(); base.OnMouseLeave(e); }
		protected override void OnMouseDown(MouseEventArgs e) { pressed = true; Focus(); Invalidate(); base.OnMouseDown(e); }
		protected override void OnMouseUp(MouseEventArgs e) { pressed = false; Invalidate(); base.OnMouseUp(e); }
		protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }
		protected override void OnLostFocus(EventArgs e) { Invalidate(); base.OnLostFocus(e); }
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); PerformLayout(); }

		/// <summary>The appearance of the current state, falling back to Appearance for each value it does not set.</summary>
		protected AppearanceObject StateAppearance
		{
			get
			{
				var state = State;
				return state == ObjectState.Disabled ? AppearanceDisabled
					: (state & ObjectState.Pressed) != 0 ? AppearancePressed
					: (state & ObjectState.Hot) != 0 ? AppearanceHovered : Appearance;
			}
		}

		protected virtual Color PaintBackColor => StateAppearance.GetBackColor(BackColor);
		protected virtual Color PaintForeColor => StateAppearance.GetForeColor(ForeColor);
		protected bool IsHot => hot;

		protected override void OnPaint(PaintEventArgs e)
		{
			var appearance = StateAppearance;
			FillBack(e.Graphics, ClientRectangle, PaintBackColor);
			DrawBorder(e.Graphics, ClientRectangle, appearance.GetBorderColor(Appearance.GetBorderColor(SystemColors.ControlDark)));
			var bounds = ClientRectangle;
			if (Image != null)
			{
				var imageTop = ImageLocation == ImageLocation.TopCenter ? Padding.Top + 2 : (Height - Image.Height) / 2;
				var imageLeft = ImageLocation == ImageLocation.TopCenter && ImageToTextAlignment != ImageAlignToText.LeftCenter ? (Width - Image.Width) / 2 : Padding.Left + 2;
				e.Graphics.DrawImage(Image, imageLeft, imageTop, Image.Width, Image.Height);
				if (ImageToTextAlignment == ImageAlignToText.LeftCenter || ImageLocation != ImageLocation.TopCenter)
				{
					var cut = imageLeft + Image.Width + ImageOptions.ImageToTextIndent - Padding.Left;
					bounds = new Rectangle(bounds.X + cut, bounds.Y, bounds.Width - cut, bounds.Height);
				}
			}
			var color = State == ObjectState.Disabled ? AppearanceDisabled.GetForeColor(SystemColors.GrayText) : PaintForeColor;
			DrawText(e.Graphics, bounds, Text, appearance.GetFont(Font), color);
		}
	}

	/// <summary>A button with a drop-down arrow at its right (unless hidden) that shows its drop-down menu.</summary>
	public class DropDownButton : SimpleButton
	{
		public DropDownArrowStyle DropDownArrowStyle { get; set; }
		public ContextMenuStrip DropDownControl { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (DropDownArrowStyle != DropDownArrowStyle.Hide)
				using (var brush = new SolidBrush(ForeColor))
					e.Graphics.DrawString("\u25BE", Font, brush, Width - Padding.Right - 14, (Height - Font.Height) / 2);
		}

		/// <summary>
		/// The menu opens below the button on every click, whatever the DropDownArrowStyle. In
		/// DevExpress, with ActAsDropDown left false, a click on the main part raises Click and
		/// only the arrow part opens the drop-down.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			DropDownControl?.Show(this, new Point(0, Height));
		}
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	/// <summary>The calculator keys, in the order of their numbers.</summary>
	public enum CalcButtonType
	{
		Back, Cancel, Clear, MemoryClear, D0, D1, D2, D3, D4, D5, D6, D7, D8, D9, Decimal, Sign,
		Add, Subtract, Multiply, Divide, Equal, MemoryRecall, MemoryStore, MemoryAdd, Sqrt, Percent, Reciprocal, MemorySubtract
	}

	public class BaseEditViewInfo
	{
		public DevExpress.XtraEditors.Controls.BorderStyles DefaultBorderStyle { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}

	public class SimpleButtonViewInfo
	{
		public SimpleButtonViewInfo(ObjectState state) { State = state; }
		public ObjectState State { get; }
	}
}
