/*
 * Styles ExtComboBox as a modern text input and adds two conditional rules. The Once setup sets
 * the drop-down colours, row height, fonts and fixed height, then the shared text-edit styling is
 * added. One rule hides every editor button when the control is disabled or its input is
 * read-only. The other restyles very narrow instances as a compact grid-cell chevron.
 */
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.Utilities;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Framework;
using DevExpress.XtraEditors.Controls;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtComboBoxModern : BaseComponentSkin<ExtComboBox>
    {
        public ExtComboBoxModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtComboBox> CreateDescriptor()
        {
            var descriptor = new StyleDescriptor<ExtComboBox>()
                .Once(p =>
                {
                    // The drop-down list colours come from SkinPalette, so they follow the palette
                    // instead of the editor's own appearance.
                    p.Properties.AppearanceDropDown.BackColor = SkinPalette.NeutralWeakest;
                    p.Properties.AppearanceDropDown.ForeColor = SkinPalette.NeutralStronger;
                    // Each row in the drop-down list is a fixed 36 pixels high.
                    p.Properties.DropDownItemHeight = 36;
                    p.Properties.AppearanceDropDown.Font = SkinFont.Paragraph;
                    p.Font = SkinFont.Paragraph;
                    //Important Note: Always Make Sure AutoHeight = false
                    p.Properties.AutoHeight = false;
                    // This fixed height only holds because AutoHeight was turned off just above.
                    p.Height = Variables.DefaultTextEditHeight;
                });
            descriptor.TextEditComponent(SkinPalette);

            //Disabled Conditions
            descriptor
                .When(s => s.CurrentState == StyleBehaviors.States.ControlState.Disabled || s.IsInputReadonly(), c =>
                {
                    // The buttons are hidden, not removed, so they are still there if the control
                    // later leaves the disabled or read-only state.
                    foreach (EditorButton button in c.Properties.Buttons)
                    {
                        button.Visible = false;
                    }
                })
                ;

            // Any width under 25 pixels counts as a grid-cell drop-down. This action sets the
            // width to 21, which is still under 25, so the condition stays true for the restyled
            // control.
            descriptor
                .When(s => s.Width < 25, c =>
                {
                    // Custom styling for Grid Cell Dropdown
                    c.Margin = new System.Windows.Forms.Padding()
                    {
                        Left = 0,
                        Top = 8,
                        Right = 4,
                        Bottom = 0
                    };
                    // With no border and a transparent back colour, only the chevron is visible
                    // over the cell.
                    c.BorderStyle = BorderStyles.NoBorder;
                    c.BackColor = SkinPalette.Transparent;
                    c.Width = 21;
                    c.Height = 20;
                    // The existing buttons are cleared first, so the control is left with exactly
                    // one glyph button and not the default buttons plus the chevron.
                    c.Properties.Buttons.Clear();
                    // The glyph image is drawn from the ChevronDown icon in the icon font, in the
                    // BrandStrong colour.
                    var editorButton = new EditorButton(ButtonPredefines.Glyph)
                    {
                        ImageOptions = { Image = FontIcons.CreateImageFromText(IconType.ChevronDown, SkinFont.Icons, SkinPalette.BrandStrong) }
                    };
                    c.Properties.Buttons.Add(editorButton);
                });

            return descriptor;
        }
    }
}
