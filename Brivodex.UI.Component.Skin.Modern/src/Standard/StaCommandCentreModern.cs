/*
 * Styles StaCommandCentre buttons by building a style descriptor. A Once block sets auto-sizing,
 * the paragraph font, DefaultButtonHeight, centred text and small side padding, and it clears the
 * image. A When block gives CommandCentreSecondary buttons the CommandCentre font. ButtonComponent
 * adds the shared button styling from the palette. ApplyTextColor is registered with Always and
 * picks the text color from ButtonClass.
 */
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Forms.CommandCentre;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Controls.External;

namespace Brivodex.UI.Component.Skin.Modern.Standard
{
    public class StaCommandCentreModern : BaseComponentSkin<StaCommandCentre>
    {
        public StaCommandCentreModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<StaCommandCentre> CreateDescriptor()
        {
            var descriptor = new StyleDescriptor<StaCommandCentre>()
                .Once(p =>
                {
                    p.AutoSize = true;
                    // An empty Size means no maximum in WinForms, so with AutoSize on, the button
                    // grows to fit its text without a cap.
                    p.MaximumSize = new System.Drawing.Size(0, 0);
                    p.Font = SkinFont.Paragraph;
                    p.Height = Variables.DefaultButtonHeight;
                    p.ImageOptions.Image = null;
                    p.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    p.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                    p.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
                    p.SetUpVisualStyle = null;
                })
                .When(p => p.ButtonClass == ButtonClass.CommandCentreSecondary, p =>
                {
                    p.Font = SkinFont.CommandCentre;
                });
            descriptor.ButtonComponent(SkinPalette);
            descriptor.Always(ApplyTextColor);
            return descriptor;
        }

        /// <summary>
        /// Every branch sets the same color for mouse enter and mouse leave, so the text color does
        /// not change on hover. For example, a YellowHighlightOutline button keeps NeutralStrongest
        /// both ways, and any class not listed falls through to White.
        /// </summary>
        private void ApplyTextColor(StaCommandCentre button)
        {
            switch (button.ButtonClass)
            {
                case ButtonClass.YellowHighlight:
                case ButtonClass.YellowHighlightOutline:
                    button.MouseEnterForeColor = SkinPalette.NeutralStrongest;
                    button.MouseLeaveForeColor = SkinPalette.NeutralStrongest;
                    break;
                case ButtonClass.AssitScreenMenu:
                    button.MouseEnterForeColor = SkinPalette.BrandStrong;
                    button.MouseLeaveForeColor = SkinPalette.BrandStrong;
                    break;
                case ButtonClass.CommandCentreSecondary:
                    button.MouseEnterForeColor = SkinPalette.NeutralStrongest;
                    button.MouseLeaveForeColor = SkinPalette.NeutralStrongest;
                    break;
                default:
                    button.MouseEnterForeColor = SkinPalette.White;
                    button.MouseLeaveForeColor = SkinPalette.White;
                    break;
            }
        }
    }
}
