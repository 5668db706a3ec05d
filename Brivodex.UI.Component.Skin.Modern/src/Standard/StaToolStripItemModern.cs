/*
 * Styles StaToolStripItem with NeutralStronger text and a NeutralWeakest drop-down. Its padding
 * depends on where the item sits, and its icon, when one is set, is drawn from the icon font.
 */
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Windows.Forms;

namespace Brivodex.UI.Component.Skin.Modern.Standard
{
    public class StaToolStripItemModern : BaseComponentSkin<StaToolStripItem>
    {
        public StaToolStripItemModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<StaToolStripItem> CreateDescriptor()
        {
            return new StyleDescriptor<StaToolStripItem>()
            .Once(p =>
            {
                p.ForeColor = SkinPalette.NeutralStronger;
                p.DropDown.BackColor = SkinPalette.NeutralWeakest;
                // A top-level item placed directly on a MenuStrip gets no padding. Submenu items
                // (which have an OwnerItem) and items on other strips get 7 pixels above and
                // below.
                if (p.OwnerItem == null && p.Owner is MenuStrip)
                {
                    p.Padding = Padding.Empty;
                }
                else
                {
                    p.Padding = new Padding(0, 7, 0, 7);
                }
            })
            .When(c => c.IconType != IconType.None, c =>
            {
                // ImageScaling None keeps the generated icon bitmap at its own size instead of
                // scaling it to the strip's ImageScalingSize.
                c.ImageScaling = ToolStripItemImageScaling.None;
                c.Image = FontIcons.CreateImageFromText(c.IconType, SkinFont.Icons, SkinPalette.NeutralStronger, 4, 0);
            });
        }
    }
}
