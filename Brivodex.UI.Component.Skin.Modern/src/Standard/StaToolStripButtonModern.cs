/*
 * Colors StaToolStripButton text BrandStrong. When an IconType is set, the icon is drawn from the
 * icon font in that same color. The two When predicates are exact opposites, so exactly one
 * padding applies.
 */
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Windows.Forms;

namespace Brivodex.UI.Component.Skin.Modern.Standard
{
    public class StaToolStripButtonModern : BaseComponentSkin<StaToolStripButton>
    {
        public StaToolStripButtonModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<StaToolStripButton> CreateDescriptor()
        {
            return new StyleDescriptor<StaToolStripButton>()
                .Once(p => p.ForeColor = SkinPalette.BrandStrong)
                .When(c => c.IconType != IconType.None, c =>
                {
                    c.Padding = new Padding(0, 8, 4, 8);
                    c.Image = FontIcons.CreateImageFromText(c.IconType, SkinFont.Icons, SkinPalette.BrandStrong, 0, 1);
                })
                .When(c => c.IconType == IconType.None, c =>
                {
                    // Without an icon the top padding is 9 instead of 8, so vertical padding
                    // totals 17 rather than 16.
                    c.Padding = new Padding(0, 9, 4, 8);
                });
        }
    }
}
