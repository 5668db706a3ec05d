/*
 * Styles the drill-down label. The Once block fills the drill-down button from the icon font,
 * fixes size, font and text placement, and hooks OnDrillDownEnabledChanged. Three When blocks
 * colour the button by mouse state, with hover and pressed sharing BrandStronger. The
 * enabled-change handler refills the button and picks BrandStrong or NeutralBase.
 */
using System.Drawing;
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.Custom;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.Custom
{
    public class CusDrillDownLabelModern : BaseComponentSkin<CusDrillDownLabel>
    {
        public CusDrillDownLabelModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<CusDrillDownLabel> CreateDescriptor() =>
            new StyleDescriptor<CusDrillDownLabel>()
                .Once(c =>
                {
                    c.DrillDownButton.FillDrillDownComponent(this.SkinFont.Icons);
                    c.DrillDownImageSize = new SizeF(32f, 32f);

                    c.Font = SkinFont.Labels;
                    c.TextAlignment = ContentAlignment.MiddleRight;
                    c.TextLocation = new Point(2, 1);

                    c.Height = 32;

                    // This registers a callback on the label, and the handler receives the label
                    // as sender.
                    c.DrillDownEnabledChanged = OnDrillDownEnabledChanged;
                })
                .When(s => s.CurrentState == ControlState.Normal,
                    c => c.DrillDownButton.ForeColor = SkinPalette.BrandStrong)
                .When(s => s.CurrentState == ControlState.MouseHover,
                    c => c.DrillDownButton.ForeColor = SkinPalette.BrandStronger)
                .When(s => s.CurrentState == ControlState.MouseDown,
                    c => c.DrillDownButton.ForeColor = SkinPalette.BrandStronger);

        private void OnDrillDownEnabledChanged(CusDrillDownLabel sender)
        {
            sender.DrillDownButton.FillDrillDownComponent(SkinFont.Icons);
            // Enabled buttons get BrandStrong, the same as the Normal state. Disabled buttons get
            // NeutralBase, a colour no state block uses.
            sender.DrillDownButton.ForeColor = sender.DrillDownButton.Enabled
                ? SkinPalette.BrandStrong
                : SkinPalette.NeutralBase;
        }
    }
}
