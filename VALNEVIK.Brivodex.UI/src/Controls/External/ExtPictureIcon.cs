/*
 * Draws a centred image over a rounded box in BackColor, after painting the whole area in the
 * parent's back colour. Border is created once with 0 and can only be changed through the object
 * it returns.
 */
using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A small picture (such as the New or Cloud label) on a rounded background.
    /// </summary>
    public class ExtPictureIcon : Control
    {
        public ExtPictureIcon()
        {
            // ResizeRedraw repaints the whole control on resize, so the image stays centred.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Size = new Size(40, 20);
        }

        public PictureKind PictureKind { get; set; }
        public Border Border { get; } = new Border(0);
        public Image Image { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (var brush = new SolidBrush(Parent?.BackColor ?? SystemColors.Control))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            new CachedRoundedBackgroundPainter(Border).Paint(e.Graphics, ClientRectangle, BackColor);
            if (Image != null)
            {
                // Drawn at its own size and centred; for example, a 16x16 image in the default
                // 40x20 control gets offsets 12 and 2.
                e.Graphics.DrawImage(Image, (Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height);
            }
            base.OnPaint(e);
        }
    }
}
