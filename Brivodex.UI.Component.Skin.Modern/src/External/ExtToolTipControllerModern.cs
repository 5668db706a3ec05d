/*
 * Styles ExtToolTipController in layers. A setup passed to Once sets title and body fonts and
 * turns off the shadow. Three When branches then act on the SuperToolTip when one is present: they
 * add padding, give the first title item H4 and a different last title item the Labels font, and
 * reset each non-title item to a zero left indent and the paragraph font.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    [ExcludeFromCodeCoverage]
    public class ExtToolTipControllerModern : BaseComponentSkin<ExtToolTipController>
    {
        public ExtToolTipControllerModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtToolTipController> CreateDescriptor()
        {
            var descriptor = new StyleDescriptor<ExtToolTipController>().Once(
                p =>
                {
                    p.AppearanceTitle.Options.UseFont = true;
                    p.AppearanceTitle.Font = SkinFont.H4;

                    p.Appearance.Options.UseFont = true;
                    p.Appearance.Font = SkinFont.Paragraph;

                    p.ShowShadow = false;
                });

            descriptor.When(
                s => s.SuperToolTip != null,
                c => { c.SuperToolTip.Padding = new System.Windows.Forms.Padding(2); });

            // The null-conditional chain makes this predicate false, without throwing, when
            // SuperToolTip or its Items is null.
            descriptor.When(
                s => s.SuperToolTip?.Items?.OfType<DevExpress.Utils.ToolTipTitleItem>().Any() == true,
                c =>
                {
                    var titles = c.SuperToolTip.Items.OfType<DevExpress.Utils.ToolTipTitleItem>();
                    var firstTitle = titles.FirstOrDefault();
                    var lastTitle = titles.LastOrDefault();

                    if (firstTitle != null)
                    {
                        firstTitle.Font = SkinFont.H4;
                    }

                    // Example: with one title, the first and last are the same item, so it stays
                    // H4. With three titles, the first gets H4, the last gets Labels, and the
                    // middle one is left as it was.
                    if (lastTitle != null && lastTitle != firstTitle)
                    {
                        lastTitle.Font = SkinFont.Labels;
                    }
                });

            descriptor.When(
                s => s.SuperToolTip?.Items?.OfType<DevExpress.Utils.ToolTipItem>().Any() == true,
                c =>
                {
                    // ToolTipTitleItem derives from ToolTipItem, so it is filtered out here to
                    // keep the title fonts set above.
                    foreach (var toolTipItem in c.SuperToolTip.Items.OfType<DevExpress.Utils.ToolTipItem>().Where(i => !(i is DevExpress.Utils.ToolTipTitleItem)))
                    {
                        toolTipItem.LeftIndent = 0;
                        toolTipItem.Font = SkinFont.Paragraph;
                    }
                });

            return descriptor;
        }
    }
}
