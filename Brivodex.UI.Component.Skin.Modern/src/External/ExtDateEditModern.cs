/*
 * Styles ExtDateEdit controls for the modern skin. A setup passed to Once sets the paragraph font,
 * a fixed default height, a popup shadow and the dropdown background. The shared text-edit styling
 * from TextEditComponent is then added, along with a branch that hides editor buttons while the
 * control's state is Disabled.
 */
using System.Diagnostics.CodeAnalysis;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Brivodex.UI.Component.Skin.Modern.Extensions;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    [ExcludeFromCodeCoverage]
    public class ExtDateEditModern : BaseComponentSkin<ExtDateEdit>
    {
        public ExtDateEditModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtDateEdit> CreateDescriptor()
        {
            var descriptor = new StyleDescriptor<ExtDateEdit>().Once(
                p =>
                {
                    p.Font = SkinFont.Paragraph;
                    // AutoHeight is off so that the explicit Height set below is kept and not
                    // recalculated from the font.
                    p.Properties.AutoHeight = false;
                    p.Properties.ShowPopupShadow = true;
                    p.Properties.AppearanceDropDown.BackColor = SkinPalette.NeutralWeakest;

                    p.Height = Variables.DefaultTextEditHeight;
                });

            descriptor.TextEditComponent(SkinPalette).When(
                s => s.CurrentState == ControlState.Disabled,
                c =>
                {
                    // Every entry in Properties.Buttons is hidden, not only the dropdown button.
                    foreach (EditorButton button in c.Properties.Buttons)
                    {
                        button.Visible = false;
                    }
                });
            return descriptor;
        }
    }
}
