/*
 * A self-painted tab button for the command centre. It tracks hover from mouse enter and leave,
 * and its Selected flag is set from outside. On each paint it picks one of four images and draws
 * it centred along the top edge, with the caption below it. Changing either flag invalidates the
 * button, so the next paint shows the new state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.API.Enums;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    /// <summary>
    /// A tab button of the command centre: draws the middle image of its state (normal, rollover, selected or
    /// disabled), and its caption under it when captions are drawn.
    /// </summary>
    public class CCButton : Control
    {
        private bool _hot;
        private bool _selected;

        public CCButton()
        {
            // Support for a transparent BackColor lets the parent's background show around the
            // image and caption.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
            Size = new Size(96, 80);
        }

        public CommandCentreTabType TabType { get; set; }
        public CommandCentreButtonType ButtonType { get; set; }
        public int ImageHeight { get; set; } = 48;
        /// <summary>
        /// This is a function rather than a value, so the width is asked for again on every paint.
        /// </summary>
        public Func<int> MiddleImageWidth { get; set; } = () => 48;
        public bool DrawCaptionEnabled { get; set; } = true;
        public Image MiddleImageNormal { get; set; }
        public Image MiddleImageDisabled { get; set; }
        public Image MiddleImageRollover { get; set; }
        public Image MiddleImageSelected { get; set; }

        public bool Selected
        {
            get => _selected;
            set { _selected = value; Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e) { _hot = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _hot = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The priority is disabled, then selected, then hover, then normal. A selected button
            // under the mouse keeps its selected image; if the chosen image is null, no image is
            // drawn.
            var image = !Enabled ? MiddleImageDisabled : _selected ? MiddleImageSelected : _hot ? MiddleImageRollover : MiddleImageNormal;
            var width = MiddleImageWidth();
            if (image != null)
            {
                // The image is centred horizontally. With the default 96 px width and 48 px image,
                // it is drawn at x = (96 - 48) / 2 = 24.
                e.Graphics.DrawImage(image, (Width - width) / 2, 0, width, ImageHeight);
            }
            if (DrawCaptionEnabled)
            {
                // The caption fills the area under the image, centred and top-aligned. With the
                // defaults that area is 80 - 48 = 32 px high.
                TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, ImageHeight, Width, Height - ImageHeight), ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.Top);
            }
            base.OnPaint(e);
        }
    }
}
