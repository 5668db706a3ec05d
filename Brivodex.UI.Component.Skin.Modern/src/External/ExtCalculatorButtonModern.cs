/*
 * Styles calculator buttons for the modern skin. The setup block sets the paragraph font and
 * clears any image, then the shared ButtonComponent extension adds its palette-driven button rules
 * to the same descriptor before it is returned.
 */
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtCalculatorButtonModern : BaseComponentSkin<ExtCalculatorButton>
    {
        public ExtCalculatorButtonModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtCalculatorButton> CreateDescriptor()
        {
            var style = new StyleDescriptor<ExtCalculatorButton>()
                .Once(_ =>
                {
                    _.Font = SkinFont.Paragraph;
                    _.ImageOptions.Image = null;
                });
            style.ButtonComponent(SkinPalette);

            return style;
        }
    }
}
