/*
 * Gives the standard progress bar a fixed 12-pixel height and a Border built from 6, the same
 * values ExtMarqueeProgressBarModern uses.
 */
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtProgressBarModern : BaseComponentSkin<ExtProgressBar>
    {
        public ExtProgressBarModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtProgressBar> CreateDescriptor()
        {
            return new StyleDescriptor<ExtProgressBar>()
                .Once(p =>
                {
                    p.Height = 12;
                    // These values match the marquee bar skin, so change both files together to
                    // keep the bars consistent.
                    p.Border = new Border(6);
                });
        }
    }
}
