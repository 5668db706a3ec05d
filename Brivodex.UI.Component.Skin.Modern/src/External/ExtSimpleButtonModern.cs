/*
 * Styles ExtSimpleButton as an auto-sized modern button. The Once setup sets the size rules, font,
 * padding and centred text, and the shared ButtonComponent extension then adds the palette-based
 * button styling.
 */
using System.Drawing;
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using Utils = DevExpress.Utils;
using WF = System.Windows.Forms;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtSimpleButtonModern : BaseComponentSkin<ExtSimpleButton>
    {
        public ExtSimpleButtonModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtSimpleButton> CreateDescriptor()
        {
            var descriptor = new StyleDescriptor<ExtSimpleButton>()
                .Once(p =>
                {
                    p.AutoSize = true;
                    // A maximum size of 0 by 0 means no limit in WinForms, so AutoSize can grow
                    // the button to fit its text.
                    p.MaximumSize = new Size(0, 0);
                    p.Font = SkinFont.Paragraph;
                    p.Height = Variables.DefaultButtonHeight;
                    // The 16-pixel left and right padding is added around the text when AutoSize
                    // measures the button.
                    p.Padding = new WF.Padding(16, 0, 16, 0);
                    // Any image already on the button is cleared, so only the centred text is
                    // shown.
                    p.ImageOptions.Image = null;
                    p.Appearance.TextOptions.HAlignment = Utils.HorzAlignment.Center;
                    p.Appearance.TextOptions.VAlignment = Utils.VertAlignment.Center;
                });
            // The palette-based button styling is shared through this extension with the other
            // button skins.
            descriptor.ButtonComponent(SkinPalette);

            return descriptor;
        }
    }
}
