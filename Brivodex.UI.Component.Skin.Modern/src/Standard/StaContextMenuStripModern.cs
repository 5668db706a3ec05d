/*
 * Gives StaContextMenuStrip a rounded background painter and the shared tool strip styling.
 */
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Windows.Forms;

namespace Brivodex.UI.Component.Skin.Modern.Standard
{
    public class StaContextMenuStripModern : BaseComponentSkin<StaContextMenuStrip>
    {
        public StaContextMenuStripModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<StaContextMenuStrip> CreateDescriptor()
        {
            return new StyleDescriptor<StaContextMenuStrip>()
                .Once(p =>
                {
                    // The painter is stored on the control before ToolStripComponent runs, because
                    // that call reads it back through p.RoundedBackgroundPainter. Its corner
                    // radius is DefaultRoundSectionBorderRadius, which is 4 pixels.
                    p.RoundedBackgroundPainter = new CachedRoundedBackgroundPainter(new Border(Variables.DefaultRoundSectionBorderRadius));
                    p.ToolStripComponent(SkinFont, SkinManager, SkinPalette, p.RoundedBackgroundPainter);
                });
        }
    }
}
