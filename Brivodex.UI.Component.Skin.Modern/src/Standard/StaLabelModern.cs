/*
 * Picks StaLabel styling from its FontClass. Default labels get the Labels font, a fixed size,
 * middle-right alignment and no maximum size. H1 to H4 labels get only the matching heading font.
 */
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.Standard
{
    public class StaLabelModern : BaseComponentSkin<StaLabel>
    {
        public StaLabelModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<StaLabel> CreateDescriptor()
        {
            // Each predicate compares FontClass with a different value, so at most one block
            // matches a label. A FontClass outside these five gets nothing here.
            return new StyleDescriptor<StaLabel>()
                .When(p => p.FontClass == FontClass.Default, c =>
                {
                    c.Font = SkinFont.Labels;
                    c.AutoSize = false;
                    c.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    c.MaximumSize = new System.Drawing.Size(0, 0);
                })
                .When(p => p.FontClass == FontClass.H1, c => c.Font = SkinFont.H1)
                .When(p => p.FontClass == FontClass.H2, c => c.Font = SkinFont.H2)
                .When(p => p.FontClass == FontClass.H3, c => c.Font = SkinFont.H3)
                .When(p => p.FontClass == FontClass.H4, c => c.Font = SkinFont.H4);
        }
    }
}
