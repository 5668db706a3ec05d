/*
 * Gives the marquee progress bar a fixed 12-pixel height and a Border built from 6, the same
 * values ExtProgressBarModern uses.
 */
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtMarqueeProgressBarModern : BaseComponentSkin<ExtMarqueeProgressBar>
    {
        public ExtMarqueeProgressBarModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtMarqueeProgressBar> CreateDescriptor()
        {
            return new StyleDescriptor<ExtMarqueeProgressBar>()
                .Once(p =>
                {
                    p.Height = 12;
                    // These values match ExtProgressBarModern, so the two bars stay alike only if
                    // both are changed together.
                    p.Border = new Border(6);
                });
        }
    }
}
