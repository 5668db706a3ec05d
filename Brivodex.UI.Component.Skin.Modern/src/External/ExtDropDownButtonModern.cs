/*
 * Styles drop-down buttons according to their class. The setup block gives every button the
 * paragraph font and default height. Secondary buttons then get horizontal padding and neutral
 * text colors. Any other class hides the arrow, places the image beside near-aligned text and
 * switches to the H3 font. The state rules pass a background and foreground for each control state
 * to SetupButtonContent. That helper returns at once for Secondary buttons, so among the state
 * rules Secondary reacts only to the disabled rule that sets its fore color.
 */
using System.Drawing;
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtDropDownButtonModern : BaseComponentSkin<ExtDropDownButton>
    {
        public ExtDropDownButtonModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtDropDownButton> CreateDescriptor()
        {
            return new StyleDescriptor<ExtDropDownButton>()
                .Once(_ =>
                {
                    _.LookAndFeel.UseWindowsXPTheme = false;
                    _.Font = SkinFont.Paragraph;
                    _.Height = Variables.DefaultButtonHeight;

                    // Only Secondary is tested here, so every other class, not just Primary, takes
                    // the else branch.
                    if (_.ButtonClass == DropDownButtonClass.Secondary)
                    {
                        _.Padding = new Padding(16, 0, 16, 0);
                        _.Appearance.ForeColor = SkinPalette.NeutralStrongest;
                        _.AppearancePressed.ForeColor = SkinPalette.NeutralStrongest;
                        _.InitialForeColor = SkinPalette.NeutralStrongest;
                        _.DisabledForeColor = SkinPalette.NeutralStrongestDisabled;
                        _.MouseHoverOnLeftForeColor = SkinPalette.NeutralStrongest;
                    }
                    else
                    {
                        _.DropDownArrowStyle = DropDownArrowStyle.Hide;
                        _.ImageLocation = ImageLocation.TopCenter;
                        _.ImageToTextAlignment = ImageAlignToText.LeftCenter;
                        _.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                        _.ImageOptions.ImageToTextIndent = 10;
                        _.MouseHoverOnLeftForeColor = SkinPalette.BrandStrong;
                        // The image is cleared here because SetupButtonContent later draws it from
                        // IconType in the state's fore color whenever an icon type is set.
                        _.Image = null;
                        _.AppearanceDisabled.ForeColor = SkinPalette.BrandStrongDisabled;
                        _.Font = SkinFont.H3;
                    }
                })
                .When(p => p.CurrentState == ControlState.Normal, c =>
                    SetupButtonContent(c, SkinPalette.Transparent, SkinPalette.White))
                .When(p => p.CurrentState == ControlState.Hover, c =>
                    SetupButtonContent(c, SkinPalette.BrandStrong, SkinPalette.White))
                .When(p => p.CurrentState == ControlState.Active, c =>
                    SetupButtonContent(c, SkinPalette.BrandStrongDisabled, SkinPalette.White))
                .When(p => p.CurrentState == ControlState.Disabled && p.ButtonClass == DropDownButtonClass.Primary, c =>
                    SetupButtonContent(c, SkinPalette.Transparent, SkinPalette.White))
                .When(p => p.CurrentState == ControlState.Disabled && p.ButtonClass == DropDownButtonClass.Secondary, c =>
                    c.Appearance.ForeColor = SkinPalette.NeutralStrongestDisabled)
                .When(p => p.CurrentState == ControlState.Pressed, c =>
                    SetupButtonContent(c, SkinPalette.BrandStronger, SkinPalette.White));
        }

        void SetupButtonContent(ExtDropDownButton button, Color backColor, Color foreColor)
        {
            // Secondary buttons return at once and keep the background, image and fore color left
            // by the setup block and the disabled rule.
            if (button.ButtonClass == DropDownButtonClass.Secondary)
                return;

            button.BackgroundColor = backColor;
            // With IconType None the current image is left as it is. Otherwise a new image is
            // drawn from the icon font in the fore color, for example white while hovered over the
            // BrandStrong background.
            if (button.IconType != IconType.None)
            {
                button.Image = FontIcons.CreateImageFromText(button.IconType, new Font(
                    SkinFont.Icons.FontFamily, SkinFont.Icons.Size), foreColor, 0, 0);
            }
            button.ForeColor = foreColor;
        }
    }
}
