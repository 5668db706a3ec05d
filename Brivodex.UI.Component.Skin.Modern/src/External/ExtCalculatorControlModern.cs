/*
 * Styles the calculator edit like the other text edits in the modern skin. AutoHeight is turned
 * off so the fixed default text-edit height is kept, and then the shared TextEditComponent
 * extension adds its palette rules to the descriptor.
 */
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Drawing;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtCalculatorControlModern : BaseComponentSkin<ExtCalculatorControl>
    {
        public ExtCalculatorControlModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtCalculatorControl> CreateDescriptor()
        {
            var style = new StyleDescriptor<ExtCalculatorControl>()
                .Once(_ =>
                {
                    _.Properties.AutoHeight = false;
                    _.Height = Variables.DefaultTextEditHeight;
                    _.Font = SkinFont.Labels;
                });
            style.TextEditComponent(SkinPalette);

            return style;
        }
    }
}
