using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;

namespace VALNEVIK.Brivodex.UI.Controls.Custom
{
    /// <summary>
    /// A label with a drill-down button at its right; the button's state follows the mouse.
    /// </summary>
    public class CusDrillDownLabel : Control, IControlState
    {
        public CusDrillDownLabel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Size = new Size(160, 24);
            DrillDownButton.Dock = DockStyle.Right;
            Controls.Add(DrillDownButton);
            DrillDownButton.MouseEnter += (s, e) => SetState(ControlState.MouseHover);
            DrillDownButton.MouseLeave += (s, e) => SetState(ControlState.Normal);
            DrillDownButton.MouseDown += (s, e) => SetState(ControlState.MouseDown);
            DrillDownButton.MouseUp += (s, e) => SetState(ControlState.MouseHover);
            DrillDownButton.EnabledChanged += (s, e) => DrillDownEnabledChanged?.Invoke(this);
        }

        public SimpleButton DrillDownButton { get; } = new SimpleButton { Text = ">", Size = new Size(24, 24) };
        public ControlState CurrentState { get; private set; } = ControlState.Normal;
        public event EventHandler CurrentStateChanged;

        /// <summary>
        /// The room kept at the right for the button.
        /// </summary>
        public SizeF DrillDownImageSize { get; set; } = new SizeF(24f, 24f);
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public Point TextLocation { get; set; }

        /// <summary>
        /// Called when the button is enabled or disabled.
        /// </summary>
        public Action<CusDrillDownLabel> DrillDownEnabledChanged { get; set; }

        private void SetState(ControlState state)
        {
            CurrentState = state;
            CurrentStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var area = new Rectangle(TextLocation.X, TextLocation.Y, Width - (int)DrillDownImageSize.Width - TextLocation.X - 2, Height - TextLocation.Y);
            var flags = TextFormatFlags.EndEllipsis
                | (TextAlignment == ContentAlignment.MiddleRight || TextAlignment == ContentAlignment.TopRight || TextAlignment == ContentAlignment.BottomRight ? TextFormatFlags.Right
                    : TextAlignment == ContentAlignment.MiddleCenter || TextAlignment == ContentAlignment.TopCenter || TextAlignment == ContentAlignment.BottomCenter ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left)
                | (TextAlignment == ContentAlignment.TopLeft || TextAlignment == ContentAlignment.TopCenter || TextAlignment == ContentAlignment.TopRight ? TextFormatFlags.Top : TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(e.Graphics, Text, Font, area, ForeColor, flags);
            base.OnPaint(e);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            DrillDownButton.Width = (int)DrillDownImageSize.Width;
            base.OnLayout(levent);
        }
    }
}
