/*
 * Applies the modern skin to ExtGridView. A single setup passed to Once sets selection and
 * alternating-row appearance, row, header and filter-panel sizes, and footer styling and fonts. It
 * also stores four callbacks on the view. RefreshDrilldownModernSkin supplies the drill-down
 * column's image for each row state, RefreshCustomDrawCell and RenderSkinForCustomDrawCell recolor
 * a drawn cell, and RenderSkinForCellEditing colors an editor's repository item. These callbacks
 * are instance methods, so they read SkinPalette and SkinFont when they run.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtGridViewModern : BaseComponentSkin<ExtGridView>
    {
        public ExtGridViewModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtGridView> CreateDescriptor()
        {
            return new StyleDescriptor<ExtGridView>().Once(p =>
            {
                p.OptionsSelection.EnableAppearanceFocusedRow = true;
                // With EnableAppearanceHideSelection off, the selected and focused row colors stay
                // visible when the grid loses focus.
                p.OptionsSelection.EnableAppearanceHideSelection = false;
                p.OptionsView.EnableAppearanceEvenRow = true;
                p.OptionsView.EnableAppearanceOddRow = true;

                p.RowHeight = Variables.DefaultTableRowHeight;
                p.ColumnPanelRowHeight = 24;

                p.Appearance.FocusedCell.Options.UseBackColor = true;
                p.Appearance.OddRow.BackColor = SkinPalette.NeutralWeakest;
                p.Appearance.EvenRow.BackColor = SkinPalette.NeutralWeakestAlt;
                p.Appearance.FocusedRow.BackColor = SkinPalette.BrandWeaker;
                p.Appearance.FocusedRow.ForeColor = SkinPalette.Black;
                p.Appearance.SelectedRow.BackColor = SkinPalette.BrandWeaker;
                p.Appearance.SelectedRow.ForeColor = SkinPalette.Black;
                p.Appearance.FilterPanel.Font = SkinFont.Paragraph;
                p.Appearance.FilterPanel.Options.UseFont = true;

                p.FilterPanelHeight = 40;

                p.FilterPanelEditButtonDefaultForeColor = SkinPalette.BrandStrong;
                p.FilterPanelEditButtonHoveredForeColor = SkinPalette.BrandStrong;
                p.FilterPanelEditButtonPressedForeColor = SkinPalette.BrandStronger;

                p.FooterCellStringFont = SkinFont.H4;
                p.FooterCellBackgroundColor = SkinPalette.White;

                // These four assignments store delegates on the view; the view decides when to
                // invoke them.
                p.DrillDownReskinCallBack = RefreshDrilldownModernSkin;
                p.CustomDrawCellCallBack = RefreshCustomDrawCell;
                p.SetFont(SkinFont);

                p.RenderSkinForCellEditing = RenderSkinForCellEditing;
                p.RenderSkinForCustomDrawCell = RenderSkinForCustomDrawCell;
            });
        }

        /// <summary>
        /// Supplies the drill-down column's value. A Disabled state always sets
        /// ExtGridView.EmptyBitmap, whether the grid is reading or writing. Any other state resizes
        /// the column and draws an icon only when data is being read, and changes nothing on a
        /// write.
        /// </summary>
        private void RefreshDrilldownModernSkin(DrillDownState state, CustomColumnDataEventArgs e)
        {
            if (state == DrillDownState.Disabled)
            {
                e.Value = ExtGridView.EmptyBitmap;
                return;
            }

            if (e.IsGetData)
            {
                // The width is set on each data request, not once, so it is reapplied every time a
                // value is fetched.
                e.Column.Width = Variables.DefaultTableDrilldownSize;

                // Example: ExpandedRowIsFullyExpanded gives NeutralBase, and every other enabled
                // state gives BrandStrong.
                var color = state == DrillDownState.ExpandedRowIsFullyExpanded
                    ? SkinPalette.NeutralBase
                    : SkinPalette.BrandStrong;

                // The glyph is drawn in the icon font and the chosen color, shifted 8 down with no
                // horizontal offset.
                e.Value = FontIcons.CreateImageFromText("\uF582",
                    SkinFont.Icons, color, offsetX: 0, offsetY: 8);
            }
        }

        /// <summary>
        /// Changes only the background, to transparent; the fore color and font are left untouched.
        /// </summary>
        private void RefreshCustomDrawCell(GridCellInfo cellInfo)
        {
            cellInfo.Appearance.BackColor = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Unlike RefreshCustomDrawCell, this gives the cell an opaque white background and
        /// NeutralStronger text.
        /// </summary>
        private void RenderSkinForCustomDrawCell(GridCellInfo cellInfo)
        {
            cellInfo.Appearance.BackColor = SkinPalette.White;
            cellInfo.Appearance.ForeColor = SkinPalette.NeutralStronger;
        }

        /// <summary>
        /// Each Use flag is turned on next to its color so that the repository item's white
        /// background and neutral text are the values applied.
        /// </summary>
        private void RenderSkinForCellEditing(CustomRowCellEditEventArgs e)
        {
            e.RepositoryItem.Appearance.Options.UseBackColor = true;
            e.RepositoryItem.Appearance.BackColor = SkinPalette.White;
            e.RepositoryItem.Appearance.Options.UseForeColor = true;
            e.RepositoryItem.Appearance.ForeColor = SkinPalette.NeutralStronger;
        }
    }
}
