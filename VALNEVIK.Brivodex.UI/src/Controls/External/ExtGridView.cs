/*
 * Grid view that adds an unbound drill-down column and passes cell styling to callbacks the caller
 * supplies. Unbound data requests for the drill-down column send Enabled or Disabled, from
 * DrillDownEnabled, to DrillDownReskinCallBack. Drawing a drill-down cell goes to
 * CustomDrawCellCallBack, drawing a cell of a read-only column goes to
 * RenderSkinForCustomDrawCell, and every cell editor request goes to RenderSkinForCellEditing. The
 * filter panel height, the filter edit button colours and the footer cell look come from its
 * properties.
 */
using System;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// The product grid view: a drill-down column whose icons come from the skin, callbacks that style drawn and
    /// edited cells, and its own filter panel and footer look.
    /// </summary>
    public class ExtGridView : GridView
    {
        public ExtGridView()
        {
            CustomRowCellEdit += (s, e) => RenderSkinForCellEditing?.Invoke(e);
        }

        /// <summary>
        /// One 1x1 bitmap, created once and shared by all views.
        /// </summary>
        public static Image EmptyBitmap { get; } = new Bitmap(1, 1);

        /// <summary>
        /// Unbound and without a caption, so its cell values come only through
        /// OnCustomUnboundColumnData.
        /// </summary>
        public GridColumn DrillDownColumn { get; } = new GridColumn { FieldName = "DrillDown", Caption = string.Empty, Width = 20, Unbound = true };
        public bool DrillDownEnabled { get; set; } = true;
        public int FilterPanelHeight { get; set; } = 24;
        public Color FilterPanelEditButtonDefaultForeColor { get; set; } = SystemColors.HotTrack;
        public Color FilterPanelEditButtonHoveredForeColor { get; set; } = SystemColors.HotTrack;
        public Color FilterPanelEditButtonPressedForeColor { get; set; } = SystemColors.HotTrack;
        public Font FooterCellStringFont { get; set; }
        public Color FooterCellBackgroundColor { get; set; } = SystemColors.Control;
        public Action<DrillDownState, CustomColumnDataEventArgs> DrillDownReskinCallBack { get; set; }
        public Action<GridCellInfo> CustomDrawCellCallBack { get; set; }
        public Action<GridCellInfo> RenderSkinForCustomDrawCell { get; set; }
        public Action<CustomRowCellEditEventArgs> RenderSkinForCellEditing { get; set; }

        public void SetFont(ISkinFont skinFont)
        {
            Font = skinFont.Paragraph;
            Appearance.HeaderPanel.Font = skinFont.Labels;
        }

        protected override void OnCustomUnboundColumnData(CustomColumnDataEventArgs e)
        {
            if (e.Column == DrillDownColumn)
            {
                // Only Enabled or Disabled is passed here, and DrillDownEnabled picks the same one
                // for every row.
                DrillDownReskinCallBack?.Invoke(DrillDownEnabled ? DrillDownState.Enabled : DrillDownState.Disabled, e);
            }
            base.OnCustomUnboundColumnData(e);
        }

        protected override void OnCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            // The drill-down test comes first, so a read-only drill-down column still goes only to
            // CustomDrawCellCallBack.
            if (e.Cell.Column == DrillDownColumn)
            {
                CustomDrawCellCallBack?.Invoke(e.Cell);
            }
            else if (e.Cell.Column.OptionsColumn.ReadOnly)
            {
                RenderSkinForCustomDrawCell?.Invoke(e.Cell);
            }
            base.OnCustomDrawCell(e);
        }

        protected override int GetFilterPanelHeight() => FilterPanelHeight;

        /// <summary>
        /// Pressed wins over hot; with all three colours left at their HotTrack defaults, the
        /// button colour never changes.
        /// </summary>
        protected override Color GetFilterPanelEditButtonForeColor(Rectangle button) =>
            IsPressed(button) ? FilterPanelEditButtonPressedForeColor : IsHot(button) ? FilterPanelEditButtonHoveredForeColor : FilterPanelEditButtonDefaultForeColor;

        protected override void DrawFooterCell(Graphics g, Rectangle bounds, string text)
        {
            // The brush is disposed right after filling; the text uses the view font when
            // FooterCellStringFont is null and is aligned Far.
            using (var back = new SolidBrush(FooterCellBackgroundColor))
            {
                g.FillRectangle(back, bounds);
            }
            DrawString(g, text, FooterCellStringFont ?? Font, Appearance.FooterPanel.GetForeColor(SystemColors.ControlText), bounds, StringAlignment.Far);
        }
    }
}
