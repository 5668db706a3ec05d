/*
 * Drop-down button that tracks a ControlState from mouse, enabled and menu events, raising
 * CurrentStateChanged on each assignment. Mouse enter sets Hover and mouse down sets Pressed.
 * Leaving or an enabled change sets Normal or Disabled. A click while a drop-down menu is attached
 * sets Active until that menu closes. Secondary buttons take their text colour from the state;
 * Primary buttons paint BackgroundColor as their background.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A drop-down button whose state (Normal, Hover, Pressed, Active while its menu is open, Disabled) picks its
    /// background and text colours.
    /// </summary>
    public class ExtDropDownButton : DropDownButton, IControlState, IIconTypeControl
    {
        private ControlState _currentState = ControlState.Normal;
        private Color _backgroundColor = SystemColors.Control;

        public event EventHandler CurrentStateChanged;
        public DropDownButtonClass ButtonClass { get; set; }
        public IconType IconType { get; set; }
        public Color InitialForeColor { get; set; } = SystemColors.ControlText;
        public Color DisabledForeColor { get; set; } = SystemColors.GrayText;
        public Color MouseHoverOnLeftForeColor { get; set; } = SystemColors.HotTrack;

        public Color BackgroundColor
        {
            get => _backgroundColor;
            set { _backgroundColor = value; Invalidate(); }
        }

        public ControlState CurrentState
        {
            get => _currentState;
            private set
            {
                _currentState = value;
                // Raised on every assignment, even when the state is unchanged, and before the
                // Secondary text colour is updated.
                CurrentStateChanged?.Invoke(this, EventArgs.Empty);
                if (ButtonClass == DropDownButtonClass.Secondary)
                {
                    // Hover and Disabled get their own colours; Normal, Pressed and Active all use
                    // InitialForeColor.
                    ForeColor = value == ControlState.Disabled ? DisabledForeColor : value == ControlState.Hover ? MouseHoverOnLeftForeColor : InitialForeColor;
                }
            }
        }

        protected override Color PaintBackColor => ButtonClass == DropDownButtonClass.Primary ? BackgroundColor : base.PaintBackColor;

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); CurrentState = ControlState.Hover; }
        /// <summary>
        /// Leaving sets Normal or Disabled from Enabled, not Active, even while the menu is still
        /// open.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); CurrentState = Enabled ? ControlState.Normal : ControlState.Disabled; }
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) { base.OnMouseDown(e); CurrentState = ControlState.Pressed; }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); CurrentState = Enabled ? ControlState.Normal : ControlState.Disabled; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DropDownControl == null)
            {
                return;
            }
            // Active lasts until the menu closes; the Closed handler then detaches itself and sets
            // Normal.
            CurrentState = ControlState.Active;
            DropDownControl.Closed += Closed;
        }

        private void Closed(object sender, System.Windows.Forms.ToolStripDropDownClosedEventArgs e)
        {
            DropDownControl.Closed -= Closed;
            CurrentState = ControlState.Normal;
        }
    }
}
