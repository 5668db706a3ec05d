/*
 * Styles the validation tip form. The Once block sets fonts, per-severity border, hover and
 * background colours, arrow and layout values, and builds five coloured close-button images in
 * advance. Two When blocks then choose one of those images: the first switches on severity when
 * the tip has no special colour, and the second handles special colours. Both predicates need a
 * non-null ControlInfo and test opposite SpecialColour conditions, so at most one applies, and a
 * null ControlInfo leaves CloseButtonImage untouched.
 */
using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Controls.Custom.Validation;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.Custom
{
    public class BlinkyTipFormModern : BaseComponentSkin<BlinkyTipForm>
    {
        public BlinkyTipFormModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<BlinkyTipForm> CreateDescriptor() => new StyleDescriptor<BlinkyTipForm>()
            .Once(c =>
            {
                c.HeaderTextFont = SkinFont.H3;
                c.TextFont = SkinFont.Paragraph;

                c.HeaderForeColor = SkinPalette.NeutralStronger;
                c.TextForeColor = SkinPalette.NeutralStronger;

                c.WarningBorderColor = SkinPalette.WarningStrong;
                c.WarningHoverColor = SkinPalette.WarningStrong;
                // Both ends of the gradient pair are the same palette colour, so the warning
                // background is one flat shade. The info and error pairs follow the same pattern.
                c.WarningBackgroundLinearColors = (SkinPalette.WarningWeakest, SkinPalette.WarningWeakest);

                c.InfoBorderColor = SkinPalette.InfoStrong;
                c.InfoHoverColor = SkinPalette.InfoStrong;
                c.InfoBackgroundLinearColors = (SkinPalette.InfoWeakest, SkinPalette.InfoWeakest);

                c.ErrorBorderColor = SkinPalette.DangerStrong;
                c.ErrorHoverColor = SkinPalette.DangerStrong;
                c.ErrorBackgroundLinearColors = (SkinPalette.DangerWeakest, SkinPalette.DangerWeakest);

                // The three points form a left-pointing chevron, with its tip at x 1, y 19 and its
                // arms running back to x 10 at y 10 and y 28, an 18-pixel span.
                c.ArrowPath = new Point[] { new Point(10, 10), new Point(1, 19), new Point(10, 28) };
                c.InsideRectOffset = new RectangleF(11f, 1f, 15f, 3f);
                c.CornerRadius = 4;
                c.TextPadding = new Padding(4, 4, 4, 0);

                c.CloseButtonSize = Variables.DefaultIconButtonSize;
                c.CloseButtonHorizontalOffset = -16;
                c.CloseButtonIcon = "\uf367";
                c.CloseButtonFont = SkinManager.SkinFont.Icons;
                // These images read CloseButtonIcon, CloseButtonFont and the hover colours, so
                // they must stay after those assignments. All five use one glyph and differ only
                // in colour.
                c.YellowCloseButton = FontIcons.CreateImageFromText(c.CloseButtonIcon, c.CloseButtonFont, c.BrushCache.GetSolidBrush(c.WarningHoverColor).Color);
                c.BlueCloseButton = FontIcons.CreateImageFromText(c.CloseButtonIcon, c.CloseButtonFont, c.BrushCache.GetSolidBrush(c.InfoHoverColor).Color);
                c.RedCloseButton = FontIcons.CreateImageFromText(c.CloseButtonIcon, c.CloseButtonFont, c.BrushCache.GetSolidBrush(c.ErrorHoverColor).Color);
                // Amber and Green are read from the control and are not assigned in this block.
                c.AmberCloseButton = FontIcons.CreateImageFromText(c.CloseButtonIcon, c.CloseButtonFont, c.BrushCache.GetSolidBrush(c.Amber).Color);
                c.GreenCloseButton = FontIcons.CreateImageFromText(c.CloseButtonIcon, c.CloseButtonFont, c.BrushCache.GetSolidBrush(c.Green).Color);
            })
            .When(p => p.ControlInfo != null && p.ControlInfo.SpecialColour == SpecialColour.None, p =>
            {
                switch (p.ControlInfoSeverity)
                {
                    case "Warning":
                        p.CloseButtonImage = p.YellowCloseButton;
                        break;
                    case "Information":
                        p.CloseButtonImage = p.BlueCloseButton;
                        break;
                    // Any severity other than the exact strings Warning or Information, including
                    // null, falls through to the red image.
                    default:
                        p.CloseButtonImage = p.RedCloseButton;
                        break;
                }
            })
            .When(p => p.ControlInfo != null && p.ControlInfo.SpecialColour != SpecialColour.None, p =>
            {
                switch (p.ControlInfo.SpecialColour)
                {
                    case SpecialColour.Green:
                        p.CloseButtonImage = p.GreenCloseButton;
                        break;
                    case SpecialColour.Amber:
                        p.CloseButtonImage = p.AmberCloseButton;
                        break;
                }
            });
    }
}
