// Stand-in for DevExpress.XtraGrid: a grid control that paints the rows of its data source with its view's appearances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
	/// <summary>Shows its MainView: a header row, the rows of DataSource, an optional footer and filter panel.</summary>
	public class GridControl : Control
	{
		GridView mainView;
		object dataSource;

		public GridControl()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			BackColor = SystemColors.Window;
			MainView = new GridView();
		}

		/// <summary>
		/// In this stub RowClick sits on the control and hands over the row object. In DevExpress
		/// RowClick is an event of GridView with RowClickEventArgs.
		/// </summary>
		public event EventHandler<object> RowClick;
		public GridView MainView { get => mainView; set { mainView = value; mainView.GridControl = this; Invalidate(); } }
		public object DataSource { get => dataSource; set { dataSource = value; Invalidate(); } }
		internal IList Rows => dataSource as IList ?? new object[0];
		internal Point MouseAt { get; private set; } = new Point(-1, -1);
		internal bool MousePressed { get; private set; }

		protected override void OnMouseMove(MouseEventArgs e) { MouseAt = e.Location; Invalidate(); base.OnMouseMove(e); }
		protected override void OnMouseDown(MouseEventArgs e) { MousePressed = true; Invalidate(); base.OnMouseDown(e); }
		protected override void OnMouseUp(MouseEventArgs e) { MousePressed = false; Invalidate(); base.OnMouseUp(e); }

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			var row = mainView.RowAt(e.Y);
			if (row < 0) return;
			mainView.FocusedRowHandle = row;
			mainView.FocusedColumn = mainView.ColumnAt(e.X);
			RowClick?.Invoke(this, Rows[row]);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); mainView.ShowEditor(); }
		protected override void OnPaint(PaintEventArgs e) { mainView.Draw(e.Graphics, ClientRectangle); base.OnPaint(e); }
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public enum SummaryItemType { None, Sum }

	public class GridColumnSummaryItem
	{
		public SummaryItemType SummaryType { get; set; }
	}

	public class OptionsColumn
	{
		public bool ReadOnly { get; set; }
	}

	public class GridColumn
	{
		public string FieldName { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; } = 100;
		public bool Visible { get; set; } = true;
		/// <summary>A column whose values the view asks for through CustomUnboundColumnData.</summary>
		public bool Unbound { get; set; }
		public RepositoryItem ColumnEdit { get; set; }
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class BaseView : Component
	{
	}

	public class CustomColumnDataEventArgs : EventArgs
	{
		public CustomColumnDataEventArgs(GridColumn column, bool isGetData)
		{
			Column = column; IsGetData = isGetData;
		}
		public GridColumn Column { get; }
		public bool IsGetData { get; }
		public object Value { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridCellInfo
	{
		public GridCellInfo(GridColumn column, AppearanceObject appearance)
		{
			Column = column; Appearance = appearance;
		}
		public GridColumn Column { get; }
		public AppearanceObject Appearance { get; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsSelection
	{
		public bool EnableAppearanceFocusedRow { get; set; } = true;
		public bool EnableAppearanceHideSelection { get; set; } = true;
	}

	public class GridOptionsView
	{
		public bool EnableAppearanceEvenRow { get; set; }
		public bool EnableAppearanceOddRow { get; set; }
		public bool ShowFooter { get; set; }
		public bool ShowFilterPanel { get; set; }
	}

	public class GridViewAppearances
	{
		public AppearanceObject FocusedCell { get; } = new AppearanceObject();
		public AppearanceObject OddRow { get; } = new AppearanceObject();
		public AppearanceObject EvenRow { get; } = new AppearanceObject();
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
		public AppearanceObject FilterPanel { get; } = new AppearanceObject();
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject FooterPanel { get; } = new AppearanceObject();
	}

	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(GridCellInfo cell) { Cell = cell; }
		public GridCellInfo Cell { get; }
	}

	public class CustomRowCellEditEventArgs : EventArgs
	{
		public CustomRowCellEditEventArgs(RepositoryItem repositoryItem)
		{
			RepositoryItem = repositoryItem;
		}
		public RepositoryItem RepositoryItem { get; set; }
	}

	/// <summary>Lays out and paints the rows of its grid control; asks a derived view for unbound data and cell looks, raises the cell-edit event.</summary>
	public class GridView : BaseView
	{
		public GridControl GridControl { get; internal set; }
		public List<GridColumn> Columns { get; } = new List<GridColumn>();
		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public int RowHeight { get; set; } = 20;
		public int ColumnPanelRowHeight { get; set; } = 22;
		public int FocusedRowHandle { get; set; }
		public GridColumn FocusedColumn { get; set; }
		public Font Font { get; set; } = SystemFonts.DefaultFont;
		public event EventHandler<CustomRowCellEditEventArgs> CustomRowCellEdit;

		IList Rows => GridControl?.Rows ?? new object[0];

		/// <summary>The shown columns: the given ones, or one per property of the first row.</summary>
		public IList<GridColumn> VisibleColumns
		{
			get
			{
				if (Columns.Count == 0 && Rows.Count > 0)
					foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(Rows[0]))
						Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.Name });
				return Columns.Where(c => c.Visible).ToList();
			}
		}

		protected virtual int GetFilterPanelHeight() => 24;
		int RowsTop => ColumnPanelRowHeight;
		public int RowAt(int y) { var row = (y - RowsTop) / RowHeight; return y >= RowsTop && row < Rows.Count ? row : -1; }

		public GridColumn ColumnAt(int x)
		{
			foreach (var column in VisibleColumns) { if (x < column.Width) return column; x -= column.Width; }
			return null;
		}

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			var row = Rows[rowHandle];
			if (column.Unbound)
			{
				// These arguments name no row, so a derived view cannot tell which row it is asked
				// about. The request goes only to the virtual method, with no public event.
				// DevExpress raises CustomUnboundColumnData with arguments that carry the list
				// source row index and the row.
				var args = new CustomColumnDataEventArgs(column, true);
				OnCustomUnboundColumnData(args);
				return args.Value;
			}
			return TypeDescriptor.GetProperties(row)[column.FieldName]?.GetValue(row);
		}

		/// <summary>Asks a derived view for the value of an unbound cell.</summary>
		protected virtual void OnCustomUnboundColumnData(CustomColumnDataEventArgs e)
		{
		}

		/// <summary>Lets a derived view change the look of a cell before it is drawn.</summary>
		protected virtual void OnCustomDrawCell(RowCellCustomDrawEventArgs e)
		{
		}

		/// <summary>Starts editing the focused cell in an editor laid over it, with the repository item the event gives.</summary>
		public void ShowEditor()
		{
			var column = FocusedColumn ?? VisibleColumns.FirstOrDefault();
			if (GridControl == null || column == null || column.Unbound || column.OptionsColumn.ReadOnly || FocusedRowHandle >= Rows.Count)
				return;
			// The event arguments give only the repository item, with no row handle or column as
			// in DevExpress.
			var args = new CustomRowCellEditEventArgs(column.ColumnEdit ?? new RepositoryItemTextEdit());
			CustomRowCellEdit?.Invoke(this, args);
			var left = VisibleColumns.TakeWhile(c => c != column).Sum(c => c.Width);
			// The in-place editor is always a TextEdit here, whatever repository item the event
			// leaves, and only its colours come from that item. DevExpress opens the editor that
			// the repository item describes.
			var editor = new TextEdit { Bounds = new Rectangle(left, RowsTop + FocusedRowHandle * RowHeight, column.Width, RowHeight), Text = GetRowCellValue(FocusedRowHandle, column)?.ToString() };
			editor.Properties.AutoHeight = false;
			editor.BackColor = args.RepositoryItem.Appearance.GetBackColor(SystemColors.Window);
			editor.ForeColor = args.RepositoryItem.Appearance.GetForeColor(SystemColors.WindowText);
			var row = Rows[FocusedRowHandle];
			editor.Leave += (s, e) =>
			{
				var property = TypeDescriptor.GetProperties(row)[column.FieldName];
				if (property != null && !property.IsReadOnly)
					try { property.SetValue(row, Convert.ChangeType(editor.Text, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType)); } catch (FormatException) { }
				GridControl.Controls.Remove(editor);
				GridControl.Invalidate();
			};
			GridControl.Controls.Add(editor);
			editor.Focus();
		}

		static void Fill(Graphics g, Rectangle r, Color c) { if (c.A > 0) using (var b = new SolidBrush(c)) g.FillRectangle(b, r); }

		protected static void DrawString(Graphics g, string text, Font font, Color color, Rectangle bounds, StringAlignment alignment = StringAlignment.Near)
		{
			using (var brush = new SolidBrush(color))
			using (var format = new StringFormat { Alignment = alignment, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
				g.DrawString(text, font, brush, Rectangle.Inflate(bounds, -3, 0), format);
		}

		public virtual void Draw(Graphics g, Rectangle bounds)
		{
			var columns = VisibleColumns;
			var x = 0;
			foreach (var column in columns)
			{
				var header = new Rectangle(x, 0, column.Width, ColumnPanelRowHeight);
				Fill(g, header, Appearance.HeaderPanel.GetBackColor(SystemColors.Control));
				DrawString(g, column.Caption, Appearance.HeaderPanel.GetFont(Font), Appearance.HeaderPanel.GetForeColor(SystemColors.ControlText), header);
				x += column.Width;
			}
			for (var row = 0; row < Rows.Count; row++)
			{
				var look = row == FocusedRowHandle && OptionsSelection.EnableAppearanceFocusedRow ? Appearance.FocusedRow
					: row % 2 == 1 && OptionsView.EnableAppearanceOddRow ? Appearance.OddRow
					: row % 2 == 0 && OptionsView.EnableAppearanceEvenRow ? Appearance.EvenRow : new AppearanceObject();
				x = 0;
				foreach (var column in columns)
				{
					var cellLook = new AppearanceObject();
					cellLook.BackColor = look.GetBackColor(SystemColors.Window);
					cellLook.ForeColor = look.GetForeColor(SystemColors.WindowText);
					var cell = new GridCellInfo(column, cellLook);
					OnCustomDrawCell(new RowCellCustomDrawEventArgs(cell));
					var r = new Rectangle(x, RowsTop + row * RowHeight, column.Width, RowHeight);
					Fill(g, r, cellLook.BackColor);
					var value = GetRowCellValue(row, column);
					if (value is Image image)
						g.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
					else
						DrawString(g, value is DateTime date ? date.ToShortDateString() : value?.ToString(), cellLook.GetFont(Font), cellLook.ForeColor, r);
					x += column.Width;
				}
			}
			var bottom = bounds.Bottom;
			if (OptionsView.ShowFilterPanel)
			{
				bottom -= GetFilterPanelHeight();
				DrawFilterPanel(g, new Rectangle(0, bottom, bounds.Width, GetFilterPanelHeight()));
			}
			if (OptionsView.ShowFooter)
			{
				bottom -= RowHeight;
				x = 0;
				foreach (var column in columns)
				{
					var text = column.SummaryItem.SummaryType == SummaryItemType.Sum
						? Enumerable.Range(0, Rows.Count).Sum(r => Convert.ToDecimal(GetRowCellValue(r, column) ?? 0m)).ToString("N2") : "";
					DrawFooterCell(g, new Rectangle(x, bottom, column.Width, RowHeight), text);
					x += column.Width;
				}
			}
		}

		/// <summary>The panel at the bottom that shows the filter and its Edit Filter button.</summary>
		protected virtual void DrawFilterPanel(Graphics g, Rectangle bounds)
		{
			Fill(g, bounds, Appearance.FilterPanel.GetBackColor(SystemColors.Control));
			DrawString(g, "Edit Filter", Appearance.FilterPanel.GetFont(Font), GetFilterPanelEditButtonForeColor(FilterPanelEditButtonBounds(bounds)), bounds, StringAlignment.Far);
		}

		protected Rectangle FilterPanelEditButtonBounds(Rectangle panel) => new Rectangle(panel.Right - 90, panel.Y, 90, panel.Height);
		protected bool IsHot(Rectangle bounds) => GridControl != null && bounds.Contains(GridControl.MouseAt);
		protected bool IsPressed(Rectangle bounds) => IsHot(bounds) && GridControl.MousePressed;
		protected virtual Color GetFilterPanelEditButtonForeColor(Rectangle button) => Appearance.FilterPanel.GetForeColor(SystemColors.HotTrack);

		protected virtual void DrawFooterCell(Graphics g, Rectangle bounds, string text)
		{
			Fill(g, bounds, Appearance.FooterPanel.GetBackColor(SystemColors.Control));
			DrawString(g, text, Appearance.FooterPanel.GetFont(Font), Appearance.FooterPanel.GetForeColor(SystemColors.ControlText), bounds, StringAlignment.Far);
		}
	}
}

namespace DevExpress.XtraGrid.Views.Layout
{
	/// <summary>No type of this namespace is called; the Modern skin's EnterPurchasesModern imports it, so it is declared here and holds nothing else.</summary>
	internal static class NamespaceDoc
	{
	}
}

namespace DevExpress.XtraGrid.Controls
{
	/// <summary>The find panel of a grid: a label, the find edit and its buttons.</summary>
	public class FindControl : Control
	{
		public FindControl()
		{
			Height = 40;
			Controls.Add(FindEdit);
			FindEdit.Location = new Point(50, 6);
		}

		public MRUEdit FindEdit { get; } = new MRUEdit { Width = 200 };
	}
}
