/*
 * Gives the status strip a rounded background. A cached painter, built from a border with the
 * default round-section radius, is stored on the strip and passed to the shared tool-strip
 * styling, and the Always step sets the back colour.
 */
using VALNEVIK.Brivodex.UI.Controls.CSMDIParent;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using Brivodex.UI.Component.Skin.Modern.Extensions;

namespace Brivodex.UI.Component.Skin.Modern.Custom
{
    public class CusStatusStripModern : BaseComponentSkin<CusStatusStrip>
    {
        public CusStatusStripModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<CusStatusStrip> CreateDescriptor() =>
            new StyleDescriptor<CusStatusStrip>()
                .Once(c =>
                {
                    var border = new Border(Variables.DefaultRoundSectionBorderRadius);
                    // The painter is kept on the strip so the same instance is handed to
                    // ToolStripComponent on the next line.
                    c.RoundedBackgroundPainter = new CachedRoundedBackgroundPainter(border);
                    c.ToolStripComponent(SkinFont, SkinManager, SkinPalette, c.RoundedBackgroundPainter);
                })
                .Always(c => c.BackColor = SkinPalette.NeutralWeakest);

    }
}
