// Stand-in for DevExpress.XtraEditors.Repository and DevExpress.XtraEditors.Controls: editor settings and editor buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { Default, NoBorder, Simple }
	public enum ButtonPredefines { Glyph, DropDown, Ellipsis }
	public enum TextCaseMode { Default, UpperCase, LowerCase }

	public class EditorButtonImageOptions
	{
		public Image Image { get; set; }
	}

	public class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public ButtonPredefines Kind { get; set; }
		public bool Visible { get; set; } = true;
		public bool IsLeft { get; set; }
		public string Caption { get; set; }
		public EditorButtonImageOptions ImageOptions { get; set; } = new EditorButtonImageOptions();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
		public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
	}

	public class EditorButtonCollection : IEnumerable<EditorButton>
	{
		readonly List<EditorButton> buttons = new List<EditorButton>();
		public event EventHandler Changed;
		public int Count => buttons.Count;
		public EditorButton this[int index] => buttons[index];
		public void Clear() { buttons.Clear(); OnChanged(); }
		public void Add(EditorButton button) { buttons.Add(button); OnChanged(); }
		public void AddRange(EditorButton[] items) { buttons.AddRange(items); OnChanged(); }
		public IEnumerator<EditorButton> GetEnumerator() => buttons.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => buttons.GetEnumerator();
		void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>The settings of an editor; an editor repaints when they change.</summary>
	public class RepositoryItem : Component
	{
		bool autoHeight = true;
		BorderStyles borderStyle = BorderStyles.Default;
		bool readOnly;

		public RepositoryItem() { Appearance.Changed += (s, e) => OnPropertiesChanged(); }
		public event EventHandler PropertiesChanged;
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public virtual bool AutoHeight { get => autoHeight; set { autoHeight = value; OnPropertiesChanged(); } }
		public BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; OnPropertiesChanged(); } }
		public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }
		/// <summary>
		/// BeginInit suspends nothing in this stub, so each setter still raises PropertiesChanged
		/// at once; DevExpress holds change notifications until EndInit.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { OnPropertiesChanged(); }
		protected void OnPropertiesChanged() => PropertiesChanged?.Invoke(this, EventArgs.Empty);
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		Padding maskBoxPadding;
		public Padding MaskBoxPadding { get => maskBoxPadding; set { maskBoxPadding = value; OnPropertiesChanged(); } }
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		BorderStyles buttonsStyle = BorderStyles.Default;
		public RepositoryItemButtonEdit()
		{
			Buttons.Add(new EditorButton(DefaultButtonKind));
			Buttons.Changed += (s, e) => OnPropertiesChanged();
		}
		protected virtual ButtonPredefines DefaultButtonKind => ButtonPredefines.Ellipsis;
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		public BorderStyles ButtonsStyle { get => buttonsStyle; set { buttonsStyle = value; OnPropertiesChanged(); } }
	}

	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		protected override ButtonPredefines DefaultButtonKind => ButtonPredefines.DropDown;
		public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
		public bool ShowPopupShadow { get; set; }
	}

	public class RepositoryItemComboBox : RepositoryItemPopupBase
	{
		public List<object> Items { get; } = new List<object>();
		public int DropDownItemHeight { get; set; }
	}

	public class RepositoryItemDateEdit : RepositoryItemPopupBase
	{
		public CalendarAppearances AppearanceCalendar { get; } = new CalendarAppearances();
		public bool AllowAnimatedContentChange { get; set; } = true;
		public bool HighlightHolidays { get; set; } = true;
		public Size CellSize { get; set; } = new Size(26, 20);
	}

	public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
	{
	}

	public class RepositoryItemCalcEdit : RepositoryItemPopupBase
	{
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		ScrollBars scrollBars = ScrollBars.Vertical;
		public RepositoryItemMemoEdit() { AutoHeight = false; }
		public ScrollBars ScrollBars { get => scrollBars; set { scrollBars = value; OnPropertiesChanged(); } }
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		public string Caption { get; set; }
	}

	public class RepositoryItemGridLookUpEdit : RepositoryItemPopupBase
	{
		public GridView View { get; set; } = new GridView();
		public object DataSource { get; set; }
		public string DisplayMember { get; set; }
	}

	public class CalendarAppearances
	{
		public AppearanceObject Header { get; } = new AppearanceObject();
		public AppearanceObject WeekDay { get; } = new AppearanceObject();
		public AppearanceObject DayCell { get; } = new AppearanceObject();
		public AppearanceObject DayCellInactive { get; } = new AppearanceObject();
		public AppearanceObject DayCellSelected { get; } = new AppearanceObject();
		public AppearanceObject DayCellHighlighted { get; } = new AppearanceObject();
		public AppearanceObject DayCellToday { get; } = new AppearanceObject();
		public AppearanceObject DayCellPressed { get; } = new AppearanceObject();
		public AppearanceObject ButtonHighlighted { get; } = new AppearanceObject();
		public AppearanceObject ButtonPressed { get; } = new AppearanceObject();
		public AppearanceObject Button { get; } = new AppearanceObject();
	}
}

namespace DevExpress.XtraEditors.Drawing
{
	public class EditorButtonObjectInfoArgs
	{
		public EditorButtonObjectInfoArgs(EditorButton button) { Button = button; }
		public EditorButton Button { get; }
	}
}
