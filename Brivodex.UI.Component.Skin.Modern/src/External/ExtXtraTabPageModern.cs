/*
 * Styles tab page headers through one setup rule: H4 font and brand-coloured text, white text on
 * the active header, and a neutral colour when disabled.
 */
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtXtraTabPageModern : BaseComponentSkin<ExtXtraTabPage>
    {
        public ExtXtraTabPageModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtXtraTabPage> CreateDescriptor()
        {
            // No When rules are added here, because the active and disabled looks come from
            // separate header appearances that the tab control switches between by itself.
            return new StyleDescriptor<ExtXtraTabPage>()
                .Once(p =>
                {
                    // Header sets the font and inactive colour; the active and disabled headers
                    // override only the fore colour.
                    p.Appearance.Header.Font = SkinFont.H4;
                    p.Appearance.Header.ForeColor = SkinPalette.BrandStrong;
                    p.Appearance.HeaderActive.ForeColor = SkinPalette.White;
                    p.Appearance.HeaderDisabled.ForeColor = SkinPalette.NeutralBase;
                });
        }
    }
}
