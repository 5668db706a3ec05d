// Stand-in for DevExpress.Utils, DevExpress.Utils.Drawing and DevExpress.LookAndFeel: appearances, tooltips, look and feel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum VertAlignment { Default, Top, Center, Bottom }
	public enum DefaultBoolean { True, False, Default }

	public class AppearanceOptions
	{
		public bool UseForeColor { get; set; }
		public bool UseBackColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseBorderColor { get; set; }
	}

	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }

		public StringFormat ToStringFormat()
		{
			var format = new StringFormat { HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show };
			format.Alignment = HAlignment == HorzAlignment.Far ? StringAlignment.Far : HAlignment == HorzAlignment.Near ? StringAlignment.Near : StringAlignment.Center;
			format.LineAlignment = VAlignment == VertAlignment.Bottom ? StringAlignment.Far : VAlignment == VertAlignment.Top ? StringAlignment.Near : StringAlignment.Center;
			return format;
		}
	}

	/// <summary>Colours and font of one element; setting a value sets its Use flag, as DevExpress does.</summary>
	public class AppearanceObject
	{
		Color foreColor, backColor, backColor2, borderColor;
		Font font;

		public event EventHandler Changed;
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; } = new TextOptions();
		public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
		public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
		public Color BackColor2 { get => backColor2; set { backColor2 = value; OnChanged(); } }
		public Color BorderColor { get => borderColor; set { borderColor = value; Options.UseBorderColor = true; OnChanged(); } }
		public Font Font { get => font; set { font = value; Options.UseFont = true; OnChanged(); } }

		public Color GetForeColor(Color fallback) => Options.UseForeColor ? foreColor : fallback;
		public Color GetBackColor(Color fallback) => Options.UseBackColor ? backColor : fallback;
		public Color GetBorderColor(Color fallback) => Options.UseBorderColor ? borderColor : fallback;
		public Font GetFont(Font fallback) => Options.UseFont && font != null ? font : fallback;
		void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Shows the super tooltip of a control it is set on while the mouse rests on the control, in a WinForms tooltip
	/// it draws itself: title items in AppearanceTitle, the others in Appearance, each item in its own font when it
	/// has one.
	/// </summary>
	public class ToolTipController : Component
	{
		readonly ToolTip hint = new ToolTip { OwnerDraw = true, ShowAlways = true };
		readonly Dictionary<Control, Control> owners = new Dictionary<Control, Control>();

		public ToolTipController()
		{
			hint.Popup += (s, e) =>
			{
				var tip = GetSuperTip(owners[e.AssociatedControl]);
				e.Cancel = tip == null || tip.Items.Count == 0;
				if (!e.Cancel)
				{
					e.ToolTipSize = Layout(tip, null);
				}
			};
			hint.Draw += (s, e) =>
			{
				using (var back = new SolidBrush(Appearance.GetBackColor(SystemColors.Info)))
				{
					e.Graphics.FillRectangle(back, e.Bounds);
				}
				Layout(GetSuperTip(owners[e.AssociatedControl]), e.Graphics);
				ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			};
		}

		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();
		/// <summary>
		/// This is only stored, and no shadow is drawn in this stub; DevExpress draws one under the
		/// tip when it is true.
		/// </summary>
		public bool ShowShadow { get; set; } = true;

		/// <summary>The super tooltip to show for the control; none here.</summary>
		protected virtual SuperToolTip GetSuperTip(Control control) => null;

		internal void Attach(Control control)
		{
			owners[control] = control;
			hint.SetToolTip(control, " ");
			foreach (Control part in control.Controls)
			{
				owners[part] = control;
				hint.SetToolTip(part, " ");
			}
		}

		/// <summary>Lays the items out one under another inside the tip's padding and a 1-pixel border; draws them when given a surface.</summary>
		Size Layout(SuperToolTip tip, Graphics g)
		{
			var size = Size.Empty;
			foreach (var item in tip.Items)
			{
				var look = item is ToolTipTitleItem ? AppearanceTitle : Appearance;
				var font = item.Font ?? look.GetFont(Control.DefaultFont);
				var text = TextRenderer.MeasureText(item.Text ?? "", font);
				if (g != null)
				{
					TextRenderer.DrawText(g, item.Text, font, new Point(1 + tip.Padding.Left + item.LeftIndent, 1 + tip.Padding.Top + size.Height), look.GetForeColor(SystemColors.InfoText));
				}
				size = new Size(Math.Max(size.Width, item.LeftIndent + text.Width), size.Height + text.Height);
			}
			return size + tip.Padding.Size + new Size(2, 2);
		}
	}

	public class SuperToolTip
	{
		public Padding Padding { get; set; }
		public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
	}

	public class ToolTipItem
	{
		public string Text { get; set; }
		public int LeftIndent { get; set; } = 6;
		public Font Font { get; set; }
	}

	public class ToolTipTitleItem : ToolTipItem
	{
	}
}

namespace DevExpress.Utils.Drawing
{
	[Flags]
	public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }
}

namespace DevExpress.LookAndFeel
{
	public class UserLookAndFeel
	{
		public bool UseDefaultLookAndFeel { get; set; } = true;
		public bool UseWindowsXPTheme { get; set; }
		public string SkinName { get; private set; } = "DevExpress Style";

		public void SetSkinStyle(string skinName)
		{
			SkinName = skinName;
			UseDefaultLookAndFeel = false;
		}
	}
}
