/*
 * Styles CusPasswordControl like the other modern text inputs. The Once setup fixes the font and
 * height, and the shared TextEditComponent extension then adds the palette-based text-edit
 * styling.
 */
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.Custom;
using VALNEVIK.Brivodex.UI.Framework;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.Custom
{
    public class CusPasswordControlModern : BaseComponentSkin<CusPasswordControl>
    {
        public CusPasswordControlModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<CusPasswordControl> CreateDescriptor()
        {
            var descriptor = new StyleDescriptor<CusPasswordControl>()
                .Once(p =>
                {
                    p.Font = SkinFont.Paragraph;
                    // AutoHeight is turned off first so that the fixed DefaultTextEditHeight on
                    // the next line is not recalculated from the font.
                    p.Properties.AutoHeight = false;
                    p.Height = Variables.DefaultTextEditHeight;
                })
                ;
            // The palette-based text-edit styling is shared with the other text-input skins, so
            // changes to it affect them all.
            descriptor.TextEditComponent(SkinPalette);

            return descriptor;
        }
    }
}
