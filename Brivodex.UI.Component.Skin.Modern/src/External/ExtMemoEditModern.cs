/*
 * Styles ExtMemoEdit with the paragraph font and the shared text-edit styling. A separate rule
 * removes the scroll bars while the control is disabled.
 */
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Framework;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtMemoEditModern : BaseComponentSkin<ExtMemoEdit>
    {
        public ExtMemoEditModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtMemoEdit> CreateDescriptor()
        {
            var descriptor = new StyleDescriptor<ExtMemoEdit>()
                .Once(p =>
                {
                    p.Font = SkinFont.Paragraph;
                    // CustomStylesEnabled is turned off in the Once setup, before the shared
                    // text-edit styling is applied to the descriptor.
                    p.CustomStylesEnabled = false;
                });
            descriptor.TextEditComponent(SkinPalette);

            // Disabled Condition
            descriptor
                .When(s => s.CurrentState == StyleBehaviors.States.ControlState.Disabled, c =>
                {
                    // Unlike the combo and popup skins, this rule tests only the disabled state
                    // and not read-only input, so a read-only memo keeps its scroll bars.
                    c.Properties.ScrollBars = ScrollBars.None;
                });

            return descriptor;
        }
    }
}
