/*
 * Builds reusable skin rules for the modern look: extension methods either add state-based rules
 * to a StyleDescriptor or set properties on a control directly. The descriptor methods add one
 * When rule per control state or button class and state, each reading colours from the supplied
 * ISkinPalette, so the colours are resolved when a rule runs rather than when it is declared.
 * ButtonComponent uses the local two-argument When overload, and its first rule calls TextColor,
 * so each button class gets its base colours alongside the state-specific overrides.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Controls;
using Brivodex.UI.Component.Skin.Modern.Standard;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.External.Button;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Controls.Utilities;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.Extensions
{
    public static class StyleDescriptorExtensions
    {
        /// <summary>
        /// Adds one rule per ControlState for a text editor, reading palette colours inside each
        /// action. Focus and Input produce identical styling. The read-only rule can match
        /// alongside a state rule.
        /// </summary>
        public static StyleDescriptor<TEditComponent> TextEditComponent<TEditComponent>(this StyleDescriptor<TEditComponent> descriptor, ISkinPalette skinPalette) where TEditComponent : TextEdit, IControlState
        {
            return descriptor.When(s => s.CurrentState == ControlState.Default,
                    c =>
                    {
                        c.ForeColor = skinPalette.NeutralStronger;
                        // Mandatory or pre-filled editors keep only the foreground colour, so
                        // their border and background stay as another part of the skin set them.
                        if (InputControlStateHelper.IsMandatoryOrPreFilled(c))
                        {
                            return;
                        }

                        c.BorderStyle = BorderStyles.Simple;
                        c.BackColor = skinPalette.NeutralWeakest;
                        c.Properties.Appearance.BorderColor = skinPalette.NeutralBase;
                    })
                .When(s => s.CurrentState == ControlState.Hover,
                    c =>
                    {
                        c.ForeColor = skinPalette.NeutralStronger;
                        if (InputControlStateHelper.IsMandatoryOrPreFilled(c))
                        {
                            return;
                        }

                        c.BorderStyle = BorderStyles.Simple;
                        c.BackColor = skinPalette.NeutralWeaker;
                        c.Properties.Appearance.BorderColor = skinPalette.NeutralBase;
                    })
                .When(s => s.CurrentState == ControlState.Focus,
                    c =>
                    {
                        c.ForeColor = skinPalette.NeutralStronger;
                        if (InputControlStateHelper.IsMandatoryOrPreFilled(c))
                        {
                            return;
                        }

                        c.BorderStyle = BorderStyles.Simple;
                        c.BackColor = skinPalette.White;
                        c.Properties.Appearance.BorderColor = skinPalette.BrandStrong;
                    })
                .When(s => s.CurrentState == ControlState.Input,
                    c =>
                    {
                        c.ForeColor = skinPalette.NeutralStronger;
                        if (InputControlStateHelper.IsMandatoryOrPreFilled(c))
                        {
                            return;
                        }

                        c.BorderStyle = BorderStyles.Simple;
                        c.BackColor = skinPalette.White;
                        c.Properties.Appearance.BorderColor = skinPalette.BrandStrong;
                    })
                .When(s => s.CurrentState == ControlState.Error,
                    c =>
                    {
                        // The error rule has no mandatory or pre-filled check, so it restyles
                        // those editors too, and it uses the lighter NeutralBase text colour
                        // instead of NeutralStronger.
                        c.BorderStyle = BorderStyles.Simple;
                        c.BackColor = skinPalette.NeutralWeakest;
                        c.ForeColor = skinPalette.NeutralBase;
                        c.Properties.Appearance.BorderColor = skinPalette.NeutralBase;
                    })
                .When(s => s.CurrentState == ControlState.ReadOnly || InputControlStateHelper.IsInputReadonly(s),
                    c =>
                    {
                        // Removing the border and using a transparent background makes a read-only
                        // editor look like plain text.
                        c.BorderStyle = BorderStyles.NoBorder;
                        c.BackColor = skinPalette.Transparent;
                        c.ForeColor = skinPalette.NeutralStronger;
                    });
        }

        /// <summary>
        /// Turns a button into a borderless, transparent 32x32 icon button that shows a single
        /// character drawn with iconFont, clearing any image first so the two do not overlap.
        /// </summary>
        public static void FillDrillDownComponent(this SimpleButton button, Font iconFont)
        {
            button.BorderStyle = BorderStyles.NoBorder;
            button.Appearance.BorderColor = Color.Transparent;
            button.BackColor = Color.Transparent;
            button.Image = null;
            button.Text = "\uf582";
            button.Font = iconFont;
            button.Size = new Size(32, 32);
        }

        /// <summary>
        /// Borderless 32x32 image variant. Text and Font are not touched, so a button first set up
        /// by FillDrillDownComponent keeps its character as well as the image.
        /// </summary>
        public static void FilledWithImage(this SimpleButton button, Image drillDownIcon)
        {
            button.BorderStyle = BorderStyles.NoBorder;
            button.Appearance.BorderColor = Color.Transparent;
            button.BackColor = Color.Transparent;
            button.Image = drillDownIcon;
            button.Size = new Size(32, 32);
        }

        /// <summary>
        /// Applies the modern palette, paragraph font and a new ToolStripModernRenderer on every
        /// call; the padding adds 6 pixels on the left only.
        /// </summary>
        public static void ToolStripComponent<TToolStrip>(this TToolStrip toolStrip, ISkinFont skinFont,
            ISkinManager skinManager, ISkinPalette skinPalette,
            VALNEVIK.Brivodex.UI.Controls.Custom.Border.CachedRoundedBackgroundPainter painter)
            where TToolStrip : ToolStrip
        {
            toolStrip.BackColor = skinPalette.NeutralWeakest;
            toolStrip.Font = skinFont.Paragraph;
            toolStrip.Renderer = new ToolStripModernRenderer(skinManager, painter);
            toolStrip.Padding = new Padding(6, 0, 0, 0);
            toolStrip.ForeColor = skinPalette.NeutralStronger;
        }

        /// <summary>
        /// Lets button rules test the button class and drawing state as two values. Both are read
        /// from the control each time the predicate runs, so the match follows live hover and
        /// selection changes.
        /// </summary>
        public static StyleDescriptor<TButton> When<TButton>(this StyleDescriptor<TButton> descriptor,
            Func<ButtonClass, ObjectState, bool> predicate, Action<TButton> selector)
            where TButton : SimpleButton, IButtonClass
        {
            return descriptor.When(s => predicate(s.ButtonClass, s.GetButtonViewInfo().State), selector);
        }

        public static StyleDescriptor<TButton> ButtonComponent<TButton>(this StyleDescriptor<TButton> descriptor,
            ISkinPalette skinPalette)
            where TButton : SimpleButton, IButtonClass
        {
           // The first rule's predicate always returns true, so TextColor's base colours are
           // applied in every state, and the class and state rules below only adjust font style
           // and foreground.
           return descriptor
                    .When(p => true, button =>
                    {
                        button.TextColor(skinPalette);
                    })
                    .When((b, s) => b == ButtonClass.Text && s == ObjectState.Hot,
                        c =>
                        {
                            c.Font = new Font(c.Font, FontStyle.Underline);
                        })
                    .When((b, s) => b == ButtonClass.Text && s == (ObjectState.Hot | ObjectState.Selected),
                        c =>
                        {
                            c.Font = new Font(c.Font, FontStyle.Underline);
                            c.ForeColor = skinPalette.BrandStronger;
                        })
                    .When((b, s) => b == ButtonClass.Text && (s == ObjectState.Normal || s == ObjectState.Selected),
                        c =>
                        {
                            // Creating the font with FontStyle.Regular removes the underline added
                            // while hot, so leaving the button restores plain text.
                            c.Font = new Font(c.Font, FontStyle.Regular);
                            c.ForeColor = skinPalette.BrandStrong;
                        })
                    .When((b, s) => b == ButtonClass.TextFilled && s == (ObjectState.Hot | ObjectState.Selected),
                        c => { c.ForeColor = skinPalette.BrandStronger; })
                    .When((b, s) => b == ButtonClass.TextFilled && (s == ObjectState.Normal || s == ObjectState.Selected),
                        c => { c.ForeColor = skinPalette.BrandStrong; })

                    .When((b, s) => b == ButtonClass.Outline && s == (ObjectState.Hot | ObjectState.Selected),
                        c => { c.ForeColor = skinPalette.NeutralStrong; })
                    .When((b, s) => b == ButtonClass.Outline && (s == ObjectState.Normal || s == ObjectState.Selected),
                        c => { c.ForeColor = skinPalette.NeutralStronger; })
                ;
        }

        /// <summary>
        /// Sets both the normal and disabled foreground from the button class. Secondary, TextLink
        /// and Outline share the neutral strongest pair, while Text and TextFilled use the brand
        /// pair. Any other class, including values added later, falls to white in both enabled and
        /// disabled appearance.
        /// </summary>
        public static void TextColor<TButton>(this TButton component, ISkinPalette skinPalette)
            where TButton : SimpleButton, IButtonClass
        {
            switch (component.ButtonClass)
            {
                case ButtonClass.Secondary:
                case ButtonClass.TextLink:
                    component.ForeColor = skinPalette.NeutralStrongest;
                    component.AppearanceDisabled.ForeColor = skinPalette.NeutralStrongestDisabled;
                    break;
                case ButtonClass.TextFilled:
                case ButtonClass.Text:
                    component.ForeColor = skinPalette.BrandStrong;
                    component.AppearanceDisabled.ForeColor = skinPalette.BrandStrongDisabled;
                    break;
                case ButtonClass.Outline:
                    component.ForeColor = skinPalette.NeutralStrongest;
                    component.AppearanceDisabled.ForeColor = skinPalette.NeutralStrongestDisabled;
                    break;
                default:
                    component.ForeColor = skinPalette.White;
                    component.AppearanceDisabled.ForeColor = skinPalette.White;
                    break;
            }
        }

        /// <summary>
        /// Styles a find panel: the Once action sets fonts, tooltip and minimum height, and the
        /// state rules restyle only the inner FindEdit. No rule here handles ControlState.ReadOnly.
        /// </summary>
        public static StyleDescriptor<TFindControlComponent> FindControlComponent<TFindControlComponent>(
            this StyleDescriptor<TFindControlComponent> descriptor, ISkinPalette skinPalette, ISkinFont skinFont)
            where TFindControlComponent : FindControl, IControlState, IFindControl
        {
            descriptor
                .Once(p =>
                {
                    p.ResetToolTip();
                    p.LciFindLabelFont = skinFont.Labels;
                    p.FindEdit.Font = skinFont.Paragraph;
                    // Only the minimum height is raised to 32, and the width is fixed at whatever
                    // the editor measures at this moment. For example, an editor 180 wide gets a
                    // minimum size of 180x32.
                    p.FindEdit.MinimumSize = new Size(p.FindEdit.Width, 32);
                })
                .When(t => t.ClearButtonSize.HasValue,
                    c =>
                    {
                        c.ResetToolTip();
                        c.ClearButtonSize = new Size(32,32);
                    })
                .When(s => s.CurrentState == ControlState.Default,
                    c =>
                    {
                        c.FindEdit.BorderStyle = BorderStyles.Simple;
                        c.FindEdit.BackColor = skinPalette.NeutralWeakest;
                        c.FindEdit.ForeColor = skinPalette.NeutralStronger;
                        c.FindEdit.Properties.Appearance.BorderColor = skinPalette.NeutralBase;
                    })
                .When(s => s.CurrentState == ControlState.Hover,
                    c =>
                    {
                        c.FindEdit.BorderStyle = BorderStyles.Simple;
                        c.FindEdit.BackColor = skinPalette.NeutralWeaker;
                        c.FindEdit.ForeColor = skinPalette.NeutralStronger;
                        c.FindEdit.Properties.Appearance.BorderColor = skinPalette.NeutralBase;
                    })
                .When(s => s.CurrentState == ControlState.Focus,
                    c =>
                    {
                        c.FindEdit.BorderStyle = BorderStyles.Simple;
                        c.FindEdit.BackColor = skinPalette.White;
                        c.FindEdit.ForeColor = skinPalette.NeutralStronger;
                        c.FindEdit.Properties.Appearance.BorderColor = skinPalette.BrandStrong;
                    })
                .When(s => s.CurrentState == ControlState.Input,
                    c =>
                    {
                        c.FindEdit.BorderStyle = BorderStyles.Simple;
                        c.FindEdit.BackColor = skinPalette.White;
                        c.FindEdit.ForeColor = skinPalette.NeutralStronger;
                        c.FindEdit.Properties.Appearance.BorderColor = skinPalette.BrandStrong;
                    })
                .When(s => s.CurrentState == ControlState.Error,
                    c =>
                    {
                        c.FindEdit.BorderStyle = BorderStyles.Simple;
                        c.FindEdit.BackColor = skinPalette.NeutralWeakest;
                        c.FindEdit.ForeColor = skinPalette.NeutralBase;
                        c.FindEdit.Properties.Appearance.BorderColor = skinPalette.NeutralBase;
                    });
            // The chained rules are not used as the return value. The original descriptor instance
            // is returned, so callers rely on When registering its rules on that instance.
            return descriptor;
        }
    }
}
