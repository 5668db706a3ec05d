/*
 * Aligns ExtToolStripStatusLabel text to the right and centres it vertically, through a single
 * Once block; no font or color is set here.
 */
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.Standard
{
    public class StaToolStripStatusLabelModern : BaseComponentSkin<ExtToolStripStatusLabel>
    {
        public StaToolStripStatusLabelModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtToolStripStatusLabel> CreateDescriptor()
        {
            return new StyleDescriptor<ExtToolStripStatusLabel>()
                .Once(p => p.TextAlign = System.Drawing.ContentAlignment.MiddleRight);
        }
    }
}
