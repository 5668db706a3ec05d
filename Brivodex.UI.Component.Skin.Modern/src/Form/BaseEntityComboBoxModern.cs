/*
 * Modern skin for BaseEntityComboBox. A setup block sizes the control and installs one icon image
 * for the drill-down button. Three state rules then recolour that button's foreground: BrandStrong
 * when Normal, and BrandStronger on Hover or Active.
 */
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Forms.Controls;
using Brivodex.UI.Component.Skin.Modern.Extensions;

namespace Brivodex.UI.Component.Skin.Modern.Form
{
    public class BaseEntityComboBoxModern : BaseComponentSkin<BaseEntityComboBox>
    {
        public BaseEntityComboBoxModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<BaseEntityComboBox> CreateDescriptor()
        {
            return new StyleDescriptor<BaseEntityComboBox>()
                .Once(control =>
                {
                    // One image instance serves as the button fill and as both the enabled and
                    // disabled drill-down icons, so those two states look identical.
                    var icon = FontIcons.CreateImageFromText("\uF582", SkinFont.Icons, SkinPalette.BrandStrong, 0, 2);

                    // The control may have no parent when the block runs; without this check,
                    // setting the parent's height would throw.
                    if (control.Parent != null)
                        control.Parent.Height = 32;

                    control.MainPanelHeight = 32;
                    control.LookupActionButtonIndex = 0;
                    control.PopupMinimumWidth = 490;
                    control.DrillDownButton.FilledWithImage(icon);
                    control.DrilldownEnabledIcon = icon;
                    control.DrilldownDisabledIcon = icon;
                })
                .When(s => s.CurrentState == ControlState.Normal, c => c.DrillDownButton.ForeColor = SkinPalette.BrandStrong)
                .When(s => s.CurrentState == ControlState.Hover, c => c.DrillDownButton.ForeColor = SkinPalette.BrandStronger)
                .When(s => s.CurrentState == ControlState.Active, c => c.DrillDownButton.ForeColor = SkinPalette.BrandStronger);
        }
    }
}
