/*
 * Chooses a label's font from its FontClass through a chain of When branches, one for each class:
 * Labels, H1, Paragraph, H2, H3 and H4 each map to the SkinFont of the same name. Only the Labels
 * branch does more: it lifts the size cap, auto-sizes horizontally and centers text vertically. A
 * FontClass not listed gets nothing from this descriptor.
 */
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Drawing;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtLabelControlModern : BaseComponentSkin<ExtLabelControl>
    {
        public ExtLabelControlModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtLabelControl> CreateDescriptor()
        {
            return new StyleDescriptor<ExtLabelControl>().When(
                p => p.FontClass == FontClass.Labels,
                c =>
                {
                    c.Font = SkinFont.Labels;
                    // A Size of 0 by 0 removes the maximum-size limit, so horizontal auto-sizing
                    // can widen the label to fit its whole text.
                    c.MaximumSize = new Size(0, 0);
                    c.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
                    c.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                }
            )
            .When(
                p => p.FontClass == FontClass.H1,
                c => { c.Font = SkinFont.H1; }
            )
            .When(
                p => p.FontClass == FontClass.Paragraph,
                c => { c.Font = SkinFont.Paragraph; }
            )
            .When(
                p => p.FontClass == FontClass.H2,
                c => { c.Font = SkinFont.H2; }
            )
            .When(
                p => p.FontClass == FontClass.H3,
                c => { c.Font = SkinFont.H3; }
            )
            .When(
                p => p.FontClass == FontClass.H4,
                c => { c.Font = SkinFont.H4; }
            );
        }
    }
}
