/*
 * Styles StaToolStripDropDownButton much like the plain tool strip button. It adds auto-sizing, a
 * visible drop-down arrow, image before text and a NeutralWeakest drop-down background. Padding
 * depends on IconType through two opposite When predicates.
 */
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Windows.Forms;

namespace Brivodex.UI.Component.Skin.Modern.Standard
{
    public class StaToolStripDropDownButtonModern : BaseComponentSkin<StaToolStripDropDownButton>
    {
        public StaToolStripDropDownButtonModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<StaToolStripDropDownButton> CreateDescriptor()
        {
            return new StyleDescriptor<StaToolStripDropDownButton>()
            .Once(p =>
            {
                p.ForeColor = SkinPalette.BrandStrong;
                p.AutoSize = true;
                p.ShowDropDownArrow = true;
                p.TextImageRelation = TextImageRelation.ImageBeforeText;
                p.DropDown.BackColor = SkinPalette.NeutralWeakest;
            })
            .When(c => c.IconType != IconType.None, c =>
            {
                // Right padding is 12 here, against 4 on StaToolStripButton. The icon is drawn in
                // BrandStrong, the same color as the text.
                c.Padding = new Padding(0, 8, 12, 8);
                c.Image = FontIcons.CreateImageFromText(c.IconType, SkinFont.Icons, SkinPalette.BrandStrong, 0, 1);
            })
            .When(c => c.IconType == IconType.None, c =>
            {
                c.Padding = new Padding(0, 9, 12, 8);
            });
        }
    }
}
