/*
 * Styles a bar manager for the modern skin. The descriptor's setup block sets the hover radius and
 * color, switches the controller's look-and-feel to the Modern skin style, and gives every item in
 * Items the paragraph font and a neutral fore color. A second rule applies only when the event
 * argument is a BarItemCustomDrawEventArgs. During item custom draw it restyles edit links and
 * stretches separator rectangles. The helpers only change the objects passed to them, and the skin
 * class keeps no state between calls.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors.ViewInfo;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Drawing;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtBarManagerModern : BaseComponentSkin<ExtBarManager>
    {
        public ExtBarManagerModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtBarManager> CreateDescriptor()
        {
            return new StyleDescriptor<ExtBarManager>()
                .Once(_ =>
                {
                    _.HoverBorderRadius = 4;
                    _.HoverBackgroundColor = SkinPalette.NeutralWeaker;
                    // Controller may be null, and then the look-and-feel override is skipped while
                    // the hover settings and item fonts still apply.
                    if (_.Controller != null)
                    {
                        // UseDefaultLookAndFeel is cleared first so the skin style set next is
                        // used instead of the application default.
                        _.Controller.LookAndFeel.UseDefaultLookAndFeel = false;
                        _.Controller.LookAndFeel.SetSkinStyle(
                            BrivodexSkin.Modern.ToString());
                    }
                    SetItemFontAndForeColor(_);
                })
                .When((p, e) => e is BarItemCustomDrawEventArgs, (p, e) =>
                {
                    // The direct cast cannot fail because the rule's predicate already checked the
                    // type. LinkInfo, however, is not always an edit link, so the as-cast and null
                    // check skip edit styling for plain items while separators are still handled.
                    BarItemCustomDrawEventArgs args = (BarItemCustomDrawEventArgs)e;
                    BarEditLinkViewInfo barEditLink = args.LinkInfo as BarEditLinkViewInfo;
                    if (barEditLink != null)
                    {
                        SetBarEditItemNormalAndHoverStyle(barEditLink, args.State, args.Bounds.Width);
                    }
                    CustomSeparator(args);
                });
        }

        void SetBarEditItemNormalAndHoverStyle(BarEditLinkViewInfo barEditLink, BarLinkState state, int barEditItemWidth)
        {
            // Insets the editor by 12 pixels on each side and keeps its Y and height. For a
            // 200-pixel-wide item the edit rectangle starts at X=12 and is 176 wide.
            barEditLink.EditRectangle = new Rectangle(12, barEditLink.EditRectangle.Y, barEditItemWidth - 24, barEditLink.EditRectangle.Height);
            // Both branches give a simple border in NeutralBase and differ only in background:
            // NeutralWeaker when highlighted, White otherwise. The Use flags make these appearance
            // colors override the defaults.
            if (state == BarLinkState.Highlighted)
            {
                barEditLink.EditViewInfo.DefaultBorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                barEditLink.EditViewInfo.Appearance.BackColor = SkinPalette.NeutralWeaker;
                barEditLink.EditViewInfo.Appearance.BorderColor = SkinPalette.NeutralBase;
                barEditLink.EditViewInfo.Appearance.Options.UseBackColor = true;
                barEditLink.EditViewInfo.Appearance.Options.UseBorderColor = true;
            }
            else
            {
                barEditLink.EditViewInfo.DefaultBorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                barEditLink.EditViewInfo.Appearance.BackColor = SkinPalette.White;
                barEditLink.EditViewInfo.Appearance.BorderColor = SkinPalette.NeutralBase;
                barEditLink.EditViewInfo.Appearance.Options.UseBackColor = true;
                barEditLink.EditViewInfo.Appearance.Options.UseBorderColor = true;
            }
            // Recomputes the edit view info so the changed rectangle and appearance are taken into
            // account.
            barEditLink.UpdateViewInfo();
        }

        void CustomSeparator(BarItemCustomDrawEventArgs e)
        {
            // If either collection is null, no separator is changed.
            if (e.LinkInfo.Rects != null && e.LinkInfo.Rects.ExtRectangles != null)
            {
                foreach (RectInfo info in e.LinkInfo.Rects.ExtRectangles)
                {
                    if (info.Type == RectInfoType.Separator)
                    {
                        // Moves each separator left by the glyph's right edge minus 3 and makes it
                        // 8 wider than the item bounds. A glyph right edge of 20 and a width of
                        // 150 give X=-17 and width 158.
                        info.Rect.X = 3 - e.GlyphBounds.Right;
                        info.Rect.Width = e.Bounds.Width + 8;
                    }
                }
            }
        }

        void SetItemFontAndForeColor(ExtBarManager barManager)
        {
            // Only items already in Items when this runs are styled by this loop.
            foreach (BarItem item in barManager.Items)
            {
                item.ItemAppearance.SetFont(SkinFont.Paragraph);
                item.ItemAppearance.Normal.ForeColor = SkinPalette.NeutralStronger;
                if (item is BarEditItem editItem)
                {
                    editItem.EditHeight = 32;
                }
            }
        }
    }
}
