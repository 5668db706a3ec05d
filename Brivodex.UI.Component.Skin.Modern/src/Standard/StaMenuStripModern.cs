/*
 * Gives the menu strip rounded item backgrounds. A border with the default round-section radius is
 * wrapped in a cached painter that is stored on the strip. That same painter is then passed with
 * the skin font, manager and palette to ToolStripComponent, so it must be assigned before that
 * call.
 */
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.Standard
{
    public class StaMenuStripModern : BaseComponentSkin<StaMenuStrip>
    {
        public StaMenuStripModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }
        protected override IStyleDescriptor<StaMenuStrip> CreateDescriptor()
        {
            return new StyleDescriptor<StaMenuStrip>()
                .Once(p =>
                {
                    Border border = new Border(Variables.DefaultRoundSectionBorderRadius);
                    p.RoundedBackgroundPainter = new CachedRoundedBackgroundPainter(border);
                    p.ToolStripComponent(this.SkinFont, this.SkinManager, this.SkinPalette, p.RoundedBackgroundPainter );
                    
                });
        }
    }
}
