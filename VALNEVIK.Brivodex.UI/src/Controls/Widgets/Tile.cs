/*
 * Paints a clickable tile entirely by itself: a background colour chosen from the enabled, pressed
 * and hover state, a bold title from Text, a word-wrapped description, and a launch glyph in the
 * bottom-right corner. The mouse overrides only flip two flags and invalidate, so every look
 * change goes through OnPaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VALNEVIK.Brivodex.UI.Controls.Widgets
{
    /// <summary>
    /// A tile: a title, a description and a launch button glyph; its background follows the mouse.
    /// </summary>
    public class Tile : Control
    {
        private bool _hot, _pressed;

        public Tile()
        {
            // UserPaint with double buffering lets OnPaint draw everything without flicker.
            // ResizeRedraw repaints on every resize, because the text and glyph positions depend
            // on Width and Height.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Size = new Size(220, 110);
        }

        public string Description { get; set; }
        public Color HoverBackColor { get; set; } = SystemColors.ControlLight;
        public Color DefaultBackgroundColor { get; set; } = SystemColors.Window;
        public Color PressedBackColor { get; set; } = SystemColors.ControlDark;
        public Color BackgroundDisabledColour { get; set; } = SystemColors.Control;
        public Color LaunchButtonColor { get; set; } = SystemColors.HotTrack;
        public Color LaunchButtonDisabledColour { get; set; } = SystemColors.GrayText;
        public string LaunchButtonIcon { get; set; } = ">";

        protected override void OnMouseEnter(EventArgs e) { _hot = true; Invalidate(); base.OnMouseEnter(e); }
        /// <summary>
        /// Leaving clears the press as well as the hover, so a press dragged out of the tile does
        /// not keep the pressed colour.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) { _hot = _pressed = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { _pressed = true; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { _pressed = false; Invalidate(); base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The priority is disabled, then pressed, then hover, then default. For example, a
            // tile pressed under the mouse uses PressedBackColor, not HoverBackColor.
            var back = !Enabled ? BackgroundDisabledColour : _pressed ? PressedBackColor : _hot ? HoverBackColor : DefaultBackgroundColor;
            using (var brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            // The title font is the control's font, two points larger and bold. It is created and
            // disposed on each paint.
            using (var title = new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, Text, title, new Point(12, 12), ForeColor);
            }
            // The description box starts 12 px in and 40 px down. On the default 220x110 tile it
            // is 196 px wide and 38 px high (110 - 72), so it ends at y = 78, where the glyph
            // begins.
            TextRenderer.DrawText(e.Graphics, Description, Font, new Rectangle(12, 40, Width - 24, Height - 72), ForeColor, TextFormatFlags.WordBreak);
            using (var glyph = new Font(Font.FontFamily, 14f))
            {
                // The glyph is drawn at 14 points, 32 px in from the right and bottom edges; on a
                // 220x110 tile that is (188, 78). Only its colour depends on Enabled.
                TextRenderer.DrawText(e.Graphics, LaunchButtonIcon, glyph, new Point(Width - 32, Height - 32), Enabled ? LaunchButtonColor : LaunchButtonDisabledColour);
            }
            base.OnPaint(e);
        }
    }
}
