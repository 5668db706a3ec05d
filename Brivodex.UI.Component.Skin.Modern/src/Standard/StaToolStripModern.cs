/*
 * Gives StaToolStrip a rounded background painter and the shared tool strip styling, set up the
 * same way as the context menu skin.
 */
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Windows.Forms;

namespace Brivodex.UI.Component.Skin.Modern.Standard
{
    public class StaToolStripModern : BaseComponentSkin<StaToolStrip>
    {
        public StaToolStripModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<StaToolStrip> CreateDescriptor()
        {
            return new StyleDescriptor<StaToolStrip>()
                .Once(p =>
                {
                    // The painter is assigned first because ToolStripComponent receives it through
                    // p.RoundedBackgroundPainter. Its corners use DefaultRoundSectionBorderRadius,
                    // which is 4 pixels.
                    p.RoundedBackgroundPainter = new CachedRoundedBackgroundPainter(new Border(Variables.DefaultRoundSectionBorderRadius));
                    p.ToolStripComponent(SkinFont, SkinManager, SkinPalette, p.RoundedBackgroundPainter);
                });
        }
    }
}
