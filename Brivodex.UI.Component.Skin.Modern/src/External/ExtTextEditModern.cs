/*
 * Styles ExtTextEdit with the paragraph font and a fixed default height, then adds the shared
 * text-edit styling.
 */
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtTextEditModern : BaseComponentSkin<ExtTextEdit>
    {
        public ExtTextEditModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtTextEdit> CreateDescriptor()
        {
            var descriptor = new StyleDescriptor<ExtTextEdit>()
                .Once(p =>
                {
                    p.Font = SkinFont.Paragraph;
                    // AutoHeight is turned off so that the height on the next line is not
                    // recalculated from the font.
                    p.Properties.AutoHeight = false;
                    p.Height = Variables.DefaultTextEditHeight;
                });
            // The shared extension adds the same palette-based styling used by the other
            // text-input skins.
            descriptor.TextEditComponent(SkinPalette);

            return descriptor;
        }
    }
}
