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

	/// <summary>Keeps the tooltip appearances; the tips themselves are shown by a plain WinForms tooltip.</summary>
	public class ToolTipController : Component
	{
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();
		public bool ShowShadow { get; set; } = true;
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
