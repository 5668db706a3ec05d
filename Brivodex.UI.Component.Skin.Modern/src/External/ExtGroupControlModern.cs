/*
 * Styles ExtGroupControl captions in one setup passed to Once. The caption gets the H2 font and
 * white text, and UseFont and UseForeColor are switched on so those two values take effect.
 */
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtGroupControlModern : BaseComponentSkin<ExtGroupControl>
    {
        public ExtGroupControlModern(ISkinManager skinManager) : base(skinManager) {}

        protected override IStyleDescriptor<ExtGroupControl> CreateDescriptor()
        {
            return new StyleDescriptor<ExtGroupControl>().Once(p =>
            {
                p.AppearanceCaption.Font = SkinFont.H2;
                p.AppearanceCaption.ForeColor = SkinPalette.White;
                p.AppearanceCaption.Options.UseFont = true;
                p.AppearanceCaption.Options.UseForeColor = true;
            });
        }
    }
}
