using System;
using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;

namespace VALNEVIK.Brivodex.UI.Controls.Custom.Buttons
{
    /// <summary>
    /// A flat button showing an icon-font glyph; its state follows the mouse.
    /// </summary>
    public class IconButton : Control, IControlState
    {
        public IconButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            Size = new Size(24, 24);
        }

        public ControlState CurrentState { get; private set; } = ControlState.Normal;
        public event EventHandler CurrentStateChanged;

        private void SetState(ControlState state)
        {
            CurrentState = state;
            CurrentStateChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e) { SetState(ControlState.MouseHover); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { SetState(ControlState.Normal); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { SetState(ControlState.MouseDown); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { SetState(ControlState.MouseHover); base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnPaint(e);
        }
    }
}
