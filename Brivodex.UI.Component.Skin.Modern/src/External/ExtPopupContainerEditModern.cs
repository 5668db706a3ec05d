/*
 * Styles ExtPopupContainerEdit as a text input with the Metropolis look-and-feel skin and a single
 * drop-down button. The Once setup sets the skin style, fixed height and label font, and replaces
 * the button list. The shared text-edit styling follows, and one rule hides the buttons when the
 * control is disabled or read-only.
 */
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.Utilities;
using VALNEVIK.Brivodex.UI.Framework;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtPopupContainerEditModern : BaseComponentSkin<ExtPopupContainerEdit>
    {
        public ExtPopupContainerEditModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtPopupContainerEdit> CreateDescriptor()
        {
            var descriptor = new StyleDescriptor<ExtPopupContainerEdit>()
                .Once(p =>
                {
                    // Important Note: Always Make Sure AutoHeight = false
                    p.Properties.LookAndFeel.SetSkinStyle(BrivodexSkin.Metropolis.ToString());
                    // AutoHeight must be false, as the note above says, or the fixed height on the
                    // next line is not kept.
                    p.Properties.AutoHeight = false;
                    p.Height = Variables.DefaultTextEditHeight;
                    // This editor uses the Labels font, not the Paragraph font that the other text
                    // inputs use.
                    p.Font = SkinFont.Labels;

                    // Clearing before AddRange leaves exactly one DropDown button, whatever
                    // buttons the control had before.
                    p.Properties.Buttons.Clear();
                    p.Properties.Buttons.AddRange(new[]
                    {
                        new EditorButton(ButtonPredefines.DropDown),
                    });
                });
            descriptor.TextEditComponent(SkinPalette);

            // Disabled Conditions
            descriptor
                .When(s => s.CurrentState == StyleBehaviors.States.ControlState.Disabled || s.IsInputReadonly(), c =>
                {
                    // The disabled rule hides the drop-down button but leaves it in the
                    // collection, so the button can be shown again.
                    foreach (EditorButton button in c.Properties.Buttons)
                    {
                        button.Visible = false;
                    }
                });

            return descriptor;
        }
    }
}
