// Stand-in for DevExpress.XtraEditors.Popup and the calendar: the popup forms the editors open and a month calendar.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;

namespace DevExpress.XtraEditors.Popup
{
	/// <summary>A borderless form shown under its editor; it closes when it loses focus.</summary>
	public class PopupBaseForm : Form
	{
		public PopupBaseForm(PopupBaseEdit ownerEdit)
		{
			OwnerEdit = ownerEdit;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			var dropDown = ownerEdit?.Properties.AppearanceDropDown;
			if (dropDown != null)
			{
				BackColor = dropDown.GetBackColor(SystemColors.Window);
				Font = dropDown.GetFont(ownerEdit.Font);
			}
		}

		public PopupBaseEdit OwnerEdit { get; }
		protected override void OnDeactivate(EventArgs e) { base.OnDeactivate(e); Close(); }

		/// <summary>Puts a value into the editor and closes.</summary>
		protected void ClosePopup(object value)
		{
			OwnerEdit.EditValue = value;
			OwnerEdit.ClosePopup();
		}
	}

	/// <summary>The list of a combo box, each row DropDownItemHeight high.</summary>
	public class PopupListBoxForm : PopupBaseForm
	{
		public PopupListBoxForm(ComboBoxEdit ownerEdit) : base(ownerEdit)
		{
			var props = ownerEdit.Properties;
			var list = new ListBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle, DrawMode = DrawMode.OwnerDrawFixed, BackColor = BackColor, Font = Font };
			list.ItemHeight = props.DropDownItemHeight > 0 ? props.DropDownItemHeight : Font.Height + 4;
			list.Items.AddRange(props.Items.ToArray());
			list.DrawItem += (s, e) =>
			{
				if (e.Index < 0) return;
				e.DrawBackground();
				var selected = (e.State & DrawItemState.Selected) != 0;
				using (var brush = new SolidBrush(selected ? SystemColors.HighlightText : props.AppearanceDropDown.GetForeColor(ForeColor)))
					e.Graphics.DrawString(list.Items[e.Index].ToString(), Font, brush, e.Bounds.X + 4, e.Bounds.Y + (e.Bounds.Height - Font.Height) / 2);
			};
			list.Click += (s, e) => { if (list.SelectedItem != null) ClosePopup(list.SelectedItem); };
			Controls.Add(list);
			// The list is sized for one to eight rows, a fixed cap in this stub; DevExpress sizes
			// it from the DropDownRows setting, which defaults to seven.
			Size = new Size(ownerEdit.Width, Math.Min(8, Math.Max(1, props.Items.Count)) * list.ItemHeight + 4);
		}
	}

	/// <summary>The calendar of a date edit.</summary>
	public class PopupDateEditForm : PopupBaseForm
	{
		public PopupDateEditForm(DateEdit ownerEdit) : base(ownerEdit)
		{
			Calendar = CreateCalendar();
			var props = ownerEdit.Properties;
			Calendar.CellSize = props.CellSize;
			Calendar.HighlightHolidays = props.HighlightHolidays;
			Calendar.AllowAnimatedContentChange = props.AllowAnimatedContentChange;
			Calendar.CalendarAppearance = props.AppearanceCalendar;
			Calendar.DateTime = ownerEdit.DateTime ?? System.DateTime.Today;
			Calendar.BackColor = BackColor;
			Calendar.DateTimeCommit += (s, e) => ClosePopup(Calendar.EditValue);
			Controls.Add(Calendar);
			ClientSize = Calendar.GetPreferredSize(Size.Empty);
			Calendar.Dock = DockStyle.Fill;
		}

		public Controls.CalendarControlBase Calendar { get; }
		protected virtual Controls.CalendarControlBase CreateCalendar() => new Controls.CalendarControl();
	}

	/// <summary>The keys of a calculator edit; the result goes into the editor.</summary>
	public class PopupCalcEditForm : PopupBaseForm
	{
		decimal accumulator, memory;
		CalcButtonType? pending;
		string entry = "";

		public PopupCalcEditForm(CalcEdit ownerEdit) : base(ownerEdit)
		{
			foreach (CalcButtonType type in Enum.GetValues(typeof(CalcButtonType)))
			{
				var button = CreateButton(type);
				button.Click += (s, e) => Press(type);
				Controls.Add(button);
			}
			LayoutButtons();
		}

		/// <summary>The caption of each key.</summary>
		protected static string Caption(CalcButtonType type) => type >= CalcButtonType.D0 && type <= CalcButtonType.D9
			? ((int)(type - CalcButtonType.D0)).ToString()
			: new[] { "\u2190", "CE", "C", "MC", "", "", "", "", "", "", "", "", "", "", ".", "\u00B1", "+", "-", "*", "/", "=", "MR", "MS", "M+", "\u221A", "%", "1/x", "M-" }[(int)type];

		protected virtual SimpleButton CreateButton(CalcButtonType type) => new SimpleButton { Text = Caption(type) };

		/// <summary>Seven keys a row.</summary>
		protected virtual void LayoutButtons()
		{
			LayoutButtons(new Size(36, 24), 2, 4);
		}

		protected void LayoutButtons(Size buttonSize, int indent, int margin)
		{
			var buttons = Controls.OfType<SimpleButton>().ToArray();
			for (var i = 0; i < buttons.Length; i++)
				buttons[i].Bounds = new Rectangle(margin + (i % 7) * (buttonSize.Width + indent), margin + (i / 7) * (buttonSize.Height + indent), buttonSize.Width, buttonSize.Height);
			ClientSize = new Size(2 * margin + 7 * buttonSize.Width + 6 * indent, 2 * margin + 4 * buttonSize.Height + 3 * indent);
		}

		decimal Entry => decimal.TryParse(entry, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : accumulator;

		void Show(decimal value) { entry = value.ToString(CultureInfo.InvariantCulture); OwnerEdit.Text = entry; }

		void Press(CalcButtonType type)
		{
			if (type >= CalcButtonType.D0 && type <= CalcButtonType.D9 || type == CalcButtonType.Decimal)
			{
				entry += type == CalcButtonType.Decimal ? "." : Caption(type);
				OwnerEdit.Text = entry;
				return;
			}
			switch (type)
			{
				case CalcButtonType.Back: entry = entry.Length > 0 ? entry.Substring(0, entry.Length - 1) : ""; OwnerEdit.Text = entry; break;
				case CalcButtonType.Cancel: entry = ""; OwnerEdit.Text = ""; break;
				case CalcButtonType.Clear: entry = ""; accumulator = 0; pending = null; OwnerEdit.Text = ""; break;
				case CalcButtonType.Sign: Show(-Entry); break;
				case CalcButtonType.Sqrt: Show((decimal)Math.Sqrt((double)Entry)); break;
				case CalcButtonType.Percent: Show(accumulator * Entry / 100); break;
				case CalcButtonType.Reciprocal: if (Entry != 0) Show(1 / Entry); break;
				case CalcButtonType.MemoryClear: memory = 0; break;
				case CalcButtonType.MemoryRecall: Show(memory); break;
				case CalcButtonType.MemoryStore: memory = Entry; break;
				case CalcButtonType.MemoryAdd: memory += Entry; break;
				case CalcButtonType.MemorySubtract: memory -= Entry; break;
				default:
					accumulator = pending == null ? Entry : Apply(pending.Value, accumulator, Entry);
					pending = type == CalcButtonType.Equal ? (CalcButtonType?)null : type;
					OwnerEdit.Text = accumulator.ToString(CultureInfo.InvariantCulture);
					entry = "";
					break;
			}
		}

		static decimal Apply(CalcButtonType op, decimal left, decimal right) =>
			op == CalcButtonType.Add ? left + right : op == CalcButtonType.Subtract ? left - right
			: op == CalcButtonType.Multiply ? left * right : right == 0 ? 0 : left / right;
	}

	/// <summary>The grid of a grid lookup edit; a click on a row picks it.</summary>
	public class PopupGridLookUpEditForm : PopupBaseForm
	{
		public PopupGridLookUpEditForm(GridLookUpEdit ownerEdit) : base(ownerEdit)
		{
			var props = ownerEdit.Properties;
			Grid = new GridControl { Dock = DockStyle.Fill, MainView = props.View, DataSource = props.DataSource };
			// Whatever the grid's RowClick passes becomes the edit value as it is; DevExpress puts
			// the row's ValueMember field into EditValue and shows its DisplayMember.
			Grid.RowClick += (s, row) => ClosePopup(row);
			Controls.Add(Grid);
			Size = new Size(Math.Max(ownerEdit.Width, 300), 220);
		}

		public GridControl Grid { get; }
	}
}

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>A month calendar: header, week days, six weeks of day cells and a footer with Today and Clear.</summary>
	public class CalendarControlBase : BaseStyleControl
	{
		DateTime dateTime = System.DateTime.Today, month = new DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1);
		Point mouse = new Point(-1, -1);
		Size cellSize = new Size(26, 20);

		public CalendarControlBase() { BorderStyle = BorderStyles.NoBorder; }

		/// <summary>A calendar that fills its popup sizes the popup to itself.</summary>
		void FitParent()
		{
			if (Dock == DockStyle.Fill && Parent != null)
				Parent.ClientSize = GetPreferredSize(Size.Empty) + Parent.Padding.Size;
			Invalidate();
		}

		protected override void OnPaddingChanged(EventArgs e) { base.OnPaddingChanged(e); FitParent(); }
		public event EventHandler DateTimeCommit;
		/// <summary>
		/// This is only stored, and month changes are never animated in this stub whatever its
		/// value; DevExpress animates them when it is true.
		/// </summary>
		public bool AllowAnimatedContentChange { get; set; } = true;
		public bool HighlightHolidays { get; set; } = true;
		public bool ShowTodayButton { get; set; }
		public bool ShowClearButton { get; set; }
		/// <summary>
		/// This is only stored, and no time editor ever appears in this stub; DevExpress shows one
		/// when this is True.
		/// </summary>
		public DefaultBoolean CalendarTimeEditing { get; set; } = DefaultBoolean.Default;
		public Size CellSize { get => cellSize; set { cellSize = value; FitParent(); } }
		public TextCaseMode CaseWeekDayAbbreviations { get; set; }
		public CalendarAppearances CalendarAppearance { get; set; } = new CalendarAppearances();
		public DateTime DateTime { get => dateTime; set { dateTime = value; month = new DateTime(value.Year, value.Month, 1); Invalidate(); } }
		public object EditValue { get; private set; }

		int HeaderHeight => Font.Height + 12;
		int FooterHeight => ShowTodayButton || ShowClearButton ? Font.Height + 14 : 0;
		Rectangle Content => new Rectangle(Padding.Left, Padding.Top, 7 * CellSize.Width, HeaderHeight + 7 * CellSize.Height + FooterHeight);
		Rectangle TodayBounds => new Rectangle(Content.X, Content.Bottom - FooterHeight, Content.Width / 2, FooterHeight);
		Rectangle ClearBounds => new Rectangle(Content.X + Content.Width / 2, Content.Bottom - FooterHeight, Content.Width / 2, FooterHeight);

		public override Size GetPreferredSize(Size proposedSize) => new Size(Content.Width + Padding.Horizontal, Content.Height + Padding.Vertical);

		Rectangle CellBounds(int index) => new Rectangle(Content.X + index % 7 * CellSize.Width, Content.Y + HeaderHeight + (index / 7 + 1) * CellSize.Height, CellSize.Width, CellSize.Height);
		/// <summary>
		/// The grid always starts on a Sunday, as the week-day row does; DevExpress starts the week
		/// on the culture's FirstDayOfWeek unless told otherwise.
		/// </summary>
		DateTime FirstShown => month.AddDays(-(int)month.DayOfWeek);

		protected override void OnMouseMove(MouseEventArgs e) { mouse = e.Location; Invalidate(); base.OnMouseMove(e); }
		protected override void OnMouseLeave(EventArgs e) { mouse = new Point(-1, -1); Invalidate(); base.OnMouseLeave(e); }

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Y < Content.Y + HeaderHeight)
			{
				month = month.AddMonths(e.X < Width / 2 ? -1 : 1);
				Invalidate();
				return;
			}
			if (FooterHeight > 0 && TodayBounds.Contains(e.Location) && ShowTodayButton) Commit(System.DateTime.Today);
			else if (FooterHeight > 0 && ClearBounds.Contains(e.Location) && ShowClearButton) Commit(null);
			else
				for (var i = 0; i < 42; i++)
					if (CellBounds(i).Contains(e.Location)) Commit(FirstShown.AddDays(i));
		}

		void Commit(DateTime? value)
		{
			if (value.HasValue) DateTime = value.Value;
			EditValue = value;
			DateTimeCommit?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Fills the background of a day cell.</summary>
		protected virtual void DrawCellBackground(Graphics g, Rectangle bounds, Color color) => FillBack(g, Rectangle.Inflate(bounds, -1, -1), color);

		/// <summary>The line under the week days.</summary>
		protected virtual void DrawWeekDaysSeparator(Graphics g, int y)
		{
			using (var pen = new Pen(CalendarAppearance.WeekDay.GetForeColor(SystemColors.ControlDark)))
				g.DrawLine(pen, Content.Left, y, Content.Right, y);
		}

		/// <summary>The look of the Today or Clear footer button.</summary>
		protected virtual AppearanceObject GetFooterButtonAppearance(bool todayButton, bool hot) => hot ? CalendarAppearance.ButtonHighlighted : CalendarAppearance.Button;

		void DrawLabel(Graphics g, string text, AppearanceObject appearance, AppearanceObject fallback, Rectangle bounds, Color color)
		{
			using (var brush = new SolidBrush(appearance.GetForeColor(fallback.GetForeColor(color))))
			using (var format = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				g.DrawString(text, appearance.GetFont(fallback.GetFont(Font)), brush, bounds, format);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			var g = e.Graphics;
			var a = CalendarAppearance;
			FillBack(g, ClientRectangle, BackColor);
			var header = new Rectangle(Content.X, Content.Y, Content.Width, HeaderHeight);
			DrawLabel(g, "\u2039   " + month.ToString("MMMM yyyy") + "   \u203A", a.Header, Appearance, header, ForeColor);
			var days = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
			for (var d = 0; d < 7; d++)
			{
				// Only UpperCase changes the abbreviations here, and LowerCase leaves them as the
				// culture gives them; DevExpress lowers them.
				var name = CaseWeekDayAbbreviations == TextCaseMode.UpperCase ? days[d].ToUpper() : days[d];
				DrawLabel(g, name, a.WeekDay, Appearance, new Rectangle(Content.X + d * CellSize.Width, header.Bottom, CellSize.Width, CellSize.Height), ForeColor);
			}
			DrawWeekDaysSeparator(g, header.Bottom + CellSize.Height - 1);
			for (var i = 0; i < 42; i++)
			{
				var day = FirstShown.AddDays(i);
				var bounds = CellBounds(i);
				var look = day == dateTime.Date ? a.DayCellSelected
					: bounds.Contains(mouse) ? a.DayCellHighlighted
					: day == System.DateTime.Today ? a.DayCellToday
					: day.Month != month.Month ? a.DayCellInactive : a.DayCell;
				if (look.Options.UseBackColor || look.BackColor.A > 0)
					DrawCellBackground(g, bounds, look.BackColor);
				var holiday = HighlightHolidays && (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday);
				DrawLabel(g, day.Day.ToString(), look, a.DayCell, bounds, holiday ? Color.Red : ForeColor);
			}
			if (ShowTodayButton)
				DrawLabel(g, "Today", GetFooterButtonAppearance(true, TodayBounds.Contains(mouse)), a.Button, TodayBounds, ForeColor);
			if (ShowClearButton)
				DrawLabel(g, "Clear", GetFooterButtonAppearance(false, ClearBounds.Contains(mouse)), a.Button, ClearBounds, ForeColor);
		}
	}

	public class CalendarControl : CalendarControlBase
	{
	}
}
