/*
 * Styles a bar edit item's in-place editor when the item is clicked: a single rule, matched on the
 * event arguments type, positions and colours the link's active editor using the base skin's
 * palette and font.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtBarEditItemModern : BaseComponentSkin<ExtBarEditItem>
    {
        public ExtBarEditItemModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtBarEditItem> CreateDescriptor()
        {
            return new StyleDescriptor<ExtBarEditItem>()
                .When((p, e) => e is ItemClickEventArgs, (p, e) =>
                {
                    // The cast assumes every clicked link of this item is a BarEditItemLink. Any
                    // other link type throws InvalidCastException here.
                    var lnk = (BarEditItemLink)((ItemClickEventArgs)e).Link;
                    if (lnk.ActiveEditor != null)
                    {
                        var paddingLeft = 12;
                        // The editor starts 12 pixels in and is 24 narrower than the link, leaving
                        // 12 on each side. For a link 200 wide it spans x 12 to 188, keeping its Y
                        // and height.
                        lnk.ActiveEditor.SetBounds(paddingLeft, lnk.ActiveEditor.Bounds.Y, lnk.Bounds.Width - 24, lnk.ActiveEditor.Bounds.Height);
                        lnk.ActiveEditor.BorderStyle = BorderStyles.Simple;
                        lnk.ActiveEditor.Properties.Appearance.BackColor = SkinPalette.White;
                        lnk.ActiveEditor.Properties.Appearance.Font = SkinFont.Paragraph;
                        lnk.ActiveEditor.Properties.Appearance.ForeColor = SkinPalette.NeutralStronger;
                        lnk.ActiveEditor.Properties.Appearance.BorderColor = SkinPalette.BrandStrong;
                    }
                });
        }
    }
}
