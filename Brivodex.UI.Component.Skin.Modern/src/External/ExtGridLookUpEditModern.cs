/*
 * Applies the modern skin to the grid lookup edit through a one-time style rule: a 1.6-width
 * BrandStrong border, the default height and mask box padding, row heights for the drop-down grid
 * view, and finally the skin font.
 */
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtGridLookUpEditModern : BaseComponentSkin<ExtGridLookUpEdit>
    {
        public ExtGridLookUpEditModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtGridLookUpEdit> CreateDescriptor()
        {
            return new StyleDescriptor<ExtGridLookUpEdit>().Once(p =>
            {
                // The 24 pixel edit height matches the dropdown grid row and header heights below.
                p.Border = new Border(1.6F , SkinPalette.BrandStrong);

                p.Height = Variables.DefaultGridLookUpEditHeight;

                p.Properties.MaskBoxPadding = Variables.DefaultTextEditMaskBoxPadding;

                p.Properties.View.RowHeight = Variables.DefaultTableRowHeight;
                // The column header row height is a fixed 24, while the data row height comes from
                // the shared table default.
                p.Properties.View.ColumnPanelRowHeight = 24;

                p.SetFont(SkinFont);
            });
        }
    }
}
