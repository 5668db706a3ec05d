// Stand-in for the DevExpress.XtraEditors editors: a text box inside a painted frame, with editor buttons and popups.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>An editor: its colours, font and border live in Properties; it repaints when they change.</summary>
	public class BaseEdit : BaseControl
	{
		RepositoryItem properties;

		public RepositoryItem Properties
		{
			get
			{
				if (properties == null)
				{
					properties = CreateRepositoryItem();
					properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
				}
				return properties;
			}
		}

		public event EventHandler EditValueChanged;
		/// <summary>
		/// EditValue here is only the text: setting it stores ToString() and reading it gives back
		/// a string. A DevExpress edit keeps the value object apart from its display text.
		/// </summary>
		public virtual object EditValue { get => Text; set => Text = value?.ToString(); }
		public override BorderStyles BorderStyle { get => Properties.BorderStyle; set => Properties.BorderStyle = value; }
		protected override AppearanceObject StyleAppearance => Properties.Appearance;
		protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();
		protected virtual void OnPropertiesChanged() { Invalidate(); PerformLayout(); }
		protected void RaiseEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>A borderless text box inside a frame painted with the edit's back colour and border colour.</summary>
	public class TextEdit : BaseEdit
	{
		protected readonly TextBox MaskBox = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.None };

		public TextEdit()
		{
			Controls.Add(MaskBox);
			MaskBox.TextChanged += (s, e) => { base.Text = MaskBox.Text; RaiseEditValueChanged(); };
			MaskBox.MouseEnter += (s, e) => OnMouseEnter(e);
			MaskBox.MouseLeave += (s, e) => { if (!IsMouseInside) OnMouseLeave(e); };
			MaskBox.MouseDown += (s, e) => OnMouseDown(e);
			SetStyle(ControlStyles.Selectable, false);
			Size = new Size(120, 20);
			SyncMaskBox();
		}

		/// <summary>Focus goes to the text box: Tab passes the frame by, and a frame given focus or clicked hands it on.</summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			MaskBox.Focus();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			MaskBox.Focus();
			base.OnMouseDown(e);
		}

		public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
		public override string Text { get => MaskBox.Text; set => MaskBox.Text = value; }
		protected bool IsMouseInside => ClientRectangle.Contains(PointToClient(Cursor.Position));

		protected override void OnMouseLeave(EventArgs e)
		{
			if (!IsMouseInside)
				base.OnMouseLeave(e);
		}

		protected override void OnPropertiesChanged()
		{
			SyncMaskBox();
			if (Properties.AutoHeight)
				Height = PreferredEditHeight;
			base.OnPropertiesChanged();
		}

		protected override void OnBackColorChanged(EventArgs e) { SyncMaskBox(); base.OnBackColorChanged(e); }
		protected override void OnForeColorChanged(EventArgs e) { SyncMaskBox(); base.OnForeColorChanged(e); }
		protected override void OnFontChanged(EventArgs e) { SyncMaskBox(); base.OnFontChanged(e); if (Properties.AutoHeight) Height = PreferredEditHeight; }

		int PreferredEditHeight => Font.Height + Properties.MaskBoxPadding.Vertical + 6;

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			if (Properties.AutoHeight && !(this is MemoEdit))
				height = PreferredEditHeight;
			base.SetBoundsCore(x, y, width, height, specified);
		}

		void SyncMaskBox()
		{
			var back = BackColor;
			if (back.A < 255)
				back = Parent?.BackColor.A == 255 ? Parent.BackColor : SystemColors.Window;
			MaskBox.BackColor = back;
			MaskBox.ForeColor = ForeColor;
			MaskBox.Font = Font;
			MaskBox.ReadOnly = Properties.ReadOnly;
			MaskBox.Multiline = this is MemoEdit;
		}

		/// <summary>The area inside the border and the mask box padding.</summary>
		protected virtual Rectangle GetTextBounds()
		{
			var border = BorderStyle == BorderStyles.NoBorder ? 0 : 2;
			var pad = Properties.MaskBoxPadding;
			return new Rectangle(border + pad.Left, border + pad.Top, Width - 2 * border - pad.Horizontal, Height - 2 * border - pad.Vertical);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			var bounds = GetTextBounds();
			if (MaskBox.Multiline)
				MaskBox.Bounds = bounds;
			else
				MaskBox.Bounds = new Rectangle(bounds.X, bounds.Y + Math.Max(0, (bounds.Height - MaskBox.PreferredHeight) / 2), Math.Max(0, bounds.Width), MaskBox.PreferredHeight);
			base.OnLayout(levent);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			FillBack(e.Graphics, ClientRectangle, BackColor);
			DrawBorder(e.Graphics, ClientRectangle, Properties.Appearance.GetBorderColor(SystemColors.ControlDark));
			base.OnPaint(e);
		}
	}

	public class MemoEdit : TextEdit
	{
		public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();

		protected override void OnPropertiesChanged()
		{
			MaskBox.ScrollBars = Properties.ScrollBars;
			base.OnPropertiesChanged();
		}
	}

	/// <summary>A text edit with buttons on its sides; a button shows its glyph image, or an arrow or dots.</summary>
	public class ButtonEdit : TextEdit
	{
		public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();
		public event EventHandler<EditorButton> ButtonClick;

		int ButtonWidth(EditorButton button) => button.ImageOptions.Image?.Width + 6 ?? Math.Max(16, Height - 4);

		/// <summary>The bounds of each visible button, left buttons from the left edge and the others from the right.</summary>
		protected (EditorButton Button, Rectangle Bounds)[] GetButtonBounds()
		{
			int left = 1, right = Width - 1;
			var result = new System.Collections.Generic.List<(EditorButton, Rectangle)>();
			foreach (var button in Properties.Buttons.Where(b => b.Visible))
			{
				var width = ButtonWidth(button);
				if (button.IsLeft) { result.Add((button, new Rectangle(left, 1, width, Height - 2))); left += width; }
				else { right -= width; result.Add((button, new Rectangle(right, 1, width, Height - 2))); }
			}
			return result.ToArray();
		}

		protected override Rectangle GetTextBounds()
		{
			var bounds = base.GetTextBounds();
			foreach (var (button, rect) in GetButtonBounds())
			{
				if (button.IsLeft) { var cut = rect.Right - bounds.Left; bounds.X += cut; bounds.Width -= cut; }
				else bounds.Width = Math.Min(bounds.Width, rect.Left - bounds.Left);
			}
			return bounds;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			var hot = PointToClient(Cursor.Position);
			foreach (var (button, rect) in GetButtonBounds())
			{
				var appearance = rect.Contains(hot) && button.AppearanceHovered.Options.UseBackColor ? button.AppearanceHovered : button.Appearance;
				FillBack(e.Graphics, rect, appearance.GetBackColor(Color.Transparent));
				if (Properties.ButtonsStyle != BorderStyles.NoBorder)
					using (var pen = new Pen(SystemColors.ControlDark)) e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
				var image = button.ImageOptions.Image;
				if (image != null)
					e.Graphics.DrawImage(image, rect.X + (rect.Width - image.Width) / 2, rect.Y + (rect.Height - image.Height) / 2, image.Width, image.Height);
				else
					using (var brush = new SolidBrush(appearance.GetForeColor(ForeColor)))
					using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
						e.Graphics.DrawString(button.Kind == ButtonPredefines.DropDown ? "\u25BE" : button.Caption ?? "...", Font, brush, rect, format);
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			foreach (var (button, rect) in GetButtonBounds())
				if (rect.Contains(e.Location))
					OnButtonClick(button);
		}

		protected virtual void OnButtonClick(EditorButton button) => ButtonClick?.Invoke(this, button);
	}

	/// <summary>A button edit whose drop-down button opens a popup form below it.</summary>
	public class PopupBaseEdit : ButtonEdit
	{
		public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupBase();

		/// <summary>Raised once the popup form is shown.</summary>
		public event EventHandler Popup;
		public PopupBaseForm PopupForm { get; private set; }

		protected virtual PopupBaseForm CreatePopupForm() => null;

		public void ShowPopup()
		{
			PopupForm?.Close();
			PopupForm = CreatePopupForm();
			if (PopupForm == null)
				return;
			PopupForm.Location = PointToScreen(new Point(0, Height));
			PopupForm.Show(FindForm());
			Popup?.Invoke(this, EventArgs.Empty);
		}

		public void ClosePopup() { PopupForm?.Close(); PopupForm = null; }

		protected override void OnButtonClick(EditorButton button)
		{
			base.OnButtonClick(button);
			if (button.Kind == ButtonPredefines.DropDown)
				ShowPopup();
		}
	}

	public class ComboBoxEdit : PopupBaseEdit
	{
		public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();
		protected override PopupBaseForm CreatePopupForm() => new PopupListBoxForm(this);
	}

	/// <summary>
	/// This stub keeps no most-recently-used list, so entered text is not added to the items as it
	/// is in DevExpress's MRUEdit.
	/// </summary>
	public class MRUEdit : ComboBoxEdit
	{
	}

	public class DateEdit : PopupBaseEdit
	{
		DateTime? dateTime;
		public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();
		protected override PopupBaseForm CreatePopupForm() => new PopupDateEditForm(this);

		/// <summary>
		/// The date is nullable in this stub, and null clears the text. DevExpress's
		/// DateEdit.DateTime is a plain, non-nullable DateTime.
		/// </summary>
		public DateTime? DateTime
		{
			get => dateTime;
			set { dateTime = value; Text = value?.ToShortDateString() ?? ""; }
		}

		/// <summary>The date itself, as the calendar commits it; it shows as a short date.</summary>
		public override object EditValue { get => dateTime; set => DateTime = value as DateTime?; }

		/// <summary>A date typed in is the value too.</summary>
		protected override void OnTextChanged(EventArgs e)
		{
			if (System.DateTime.TryParse(Text, out var typed))
			{
				dateTime = typed;
			}
			base.OnTextChanged(e);
		}
	}

	/// <summary>
	/// This stub creates no popup form, so the drop-down button and ShowPopup do nothing.
	/// DevExpress's PopupContainerEdit shows its Properties.PopupControl.
	/// </summary>
	public class PopupContainerEdit : PopupBaseEdit
	{
		public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupContainerEdit();
	}

	public class CalcEdit : PopupBaseEdit
	{
		public new RepositoryItemCalcEdit Properties => (RepositoryItemCalcEdit)base.Properties;
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCalcEdit();
		protected override PopupBaseForm CreatePopupForm() => new PopupCalcEditForm(this);
	}

	public class GridLookUpEdit : PopupBaseEdit
	{
		object editValue;
		public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemGridLookUpEdit();
		protected override PopupBaseForm CreatePopupForm() => new PopupGridLookUpEditForm(this);

		/// <summary>The picked row; the editor shows the row's DisplayMember property.</summary>
		public override object EditValue
		{
			// Here the value is the whole row. DevExpress's GridLookUpEdit holds the row's
			// ValueMember value and looks the display text up from its data source.
			get => editValue;
			set
			{
				editValue = value;
				var display = value == null || string.IsNullOrEmpty(Properties.DisplayMember) ? null : System.ComponentModel.TypeDescriptor.GetProperties(value)[Properties.DisplayMember];
				Text = (display != null ? display.GetValue(value) : value)?.ToString();
			}
		}
	}

	/// <summary>A check box drawn at the left with its caption beside it; a click toggles it.</summary>
	public class CheckEdit : BaseEdit
	{
		bool isChecked;
		public CheckEdit() { Size = new Size(100, 19); }
		public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
		protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();
		public bool Checked { get => isChecked; set { isChecked = value; Invalidate(); RaiseEditValueChanged(); } }
		/// <summary>
		/// Here any value other than true unchecks the box. DevExpress's CheckEdit matches
		/// EditValue against the ValueChecked, ValueUnchecked and ValueGrayed of its properties.
		/// </summary>
		public override object EditValue { get => Checked; set => Checked = value is bool b && b; }

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			if (Properties.AutoHeight)
				height = Font.Height + 4;
			base.SetBoundsCore(x, y, width, height, specified);
		}

		protected override void OnClick(EventArgs e) { if (!Properties.ReadOnly) Checked = !Checked; base.OnClick(e); }

		protected override void OnPaint(PaintEventArgs e)
		{
			FillBack(e.Graphics, ClientRectangle, BackColor);
			var box = new Rectangle(1, (Height - 13) / 2, 12, 12);
			e.Graphics.FillRectangle(Brushes.White, box);
			using (var pen = new Pen(ForeColor))
			{
				e.Graphics.DrawRectangle(pen, box);
				if (isChecked)
					e.Graphics.DrawLines(pen, new[] { new Point(box.X + 2, box.Y + 6), new Point(box.X + 5, box.Y + 9), new Point(box.X + 10, box.Y + 3) });
			}
			using (var brush = new SolidBrush(ForeColor))
				e.Graphics.DrawString(Properties.Caption ?? Text, Font, brush, 18, (Height - Font.Height) / 2);
		}
	}
}
