/*
 * Gives the view container a white background in the descriptor's Once step. No condition is
 * checked, and nothing else on the container is restyled.
 */
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Forms.BaseForms;

namespace Brivodex.UI.Component.Skin.Modern.Form
{
    public class BaseViewContainerModern : BaseComponentSkin<BaseViewContainer>
    {
        public BaseViewContainerModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }
        protected override IStyleDescriptor<BaseViewContainer> CreateDescriptor()
        {
            return new StyleDescriptor<BaseViewContainer>()
                .Once(p =>
                {
                    p.BackColor = SkinPalette.White;
                });
        }
    }
}
