/*
 * Colours the icon button by mouse state only and has no Once block, so any state other than
 * hover, normal or pressed gets no colours from this descriptor.
 */
using VALNEVIK.Brivodex.UI.Controls.Custom.Buttons;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.Custom
{
    public class IconButtonModern : BaseComponentSkin<IconButton>
    {
        public IconButtonModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<IconButton> CreateDescriptor() => new StyleDescriptor<IconButton>()
            .When(p => p.CurrentState == ControlState.MouseHover, c =>
            {
                // Hover fills with BrandStrong under a pale brand foreground, the reverse of the
                // pressed state's BrandStrong foreground.
                c.BackColor = SkinPalette.BrandStrong;
                c.ForeColor = SkinPalette.BrandWeaker;
            })
            .When(p => p.CurrentState == ControlState.Normal, c =>
            {
                c.BackColor = SkinPalette.Transparent;
                c.ForeColor = SkinPalette.White;
            })
            .When(p => p.CurrentState == ControlState.MouseDown, c =>
            {
                // The pressed state uses the disabled brand shade as its fill.
                c.BackColor = SkinPalette.BrandStrongDisabled;
                c.ForeColor = SkinPalette.BrandStrong;
            });
    }
}
