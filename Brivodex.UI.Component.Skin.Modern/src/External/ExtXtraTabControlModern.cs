/*
 * Sets only the header indent of ExtXtraTabControl, in a single Once setup.
 */
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtXtraTabControlModern : BaseComponentSkin<ExtXtraTabControl>
    {
        public ExtXtraTabControlModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtXtraTabControl> CreateDescriptor()
        {
            return new StyleDescriptor<ExtXtraTabControl>()
                .Once(p =>
                {
                    // The tab headers are indented by 12 pixels, and this skin sets no other tab
                    // styling.
                    p.HeaderIndent = 12;
                });
        }
    }
}
