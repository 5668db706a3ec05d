/*
 * Maps icon enum values to single characters and renders text into new bitmaps. The IconType
 * overload looks up the character and passes it to the offset overload. The plain text overload
 * passes zero offsets. One overload sizes the bitmap to the measured text, and the other draws
 * centred text into a given size. Each call returns a new Bitmap that the caller disposes.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// Draws icon-font glyphs (or any text) to images.
    /// </summary>
    public static class FontIcons
    {
        /// <summary>
        /// None and any value without a case give an empty string.
        /// </summary>
        public static string GetIcon(IconType icon)
        {
            switch (icon)
            {
                case IconType.ContainerDemo: return "\u2691";
                case IconType.ChevronDown: return "\u25BE";
                case IconType.Dashboard: return "\u25A6";
                case IconType.New: return "\u271A";
                case IconType.Open: return "\u25B8";
                case IconType.Print: return "\u2399";
                case IconType.Help: return "?";
                default: return string.Empty;
            }
        }

        public static Image CreateImageFromText(IconType icon, Font font, Color color, int offsetX = 0, int offsetY = 0)
        {
            return CreateImageFromText(GetIcon(icon), font, color, offsetX, offsetY);
        }

        public static Image CreateImageFromText(string text, Font font, Color color)
        {
            return CreateImageFromText(text, font, color, 0, 0);
        }

        /// <summary>
        /// An image the size of the text, grown by the offsets, with the text drawn at the offsets.
        /// </summary>
        public static Image CreateImageFromText(string text, Font font, Color color, int offsetX, int offsetY)
        {
            // An empty text is measured as a space, so the bitmap still gets a line's height.
            var size = TextRenderer.MeasureText(string.IsNullOrEmpty(text) ? " " : text, font, Size.Empty, TextFormatFlags.NoPadding);
            // The offsets only enlarge the bitmap: text measuring 20 by 16 with offsetX -3 gives a
            // 23 by 16 image, and each side is at least 1 pixel.
            var image = new Bitmap(Math.Max(1, size.Width + Math.Abs(offsetX)), Math.Max(1, size.Height + Math.Abs(offsetY)));
            using (var graphics = Graphics.FromImage(image))
            using (var brush = new SolidBrush(color))
            {
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                // Negative offsets are clamped to 0 here, so in that example the text is drawn at
                // x 0 with the spare column on the right; GenericTypographic leaves out the
                // default format's extra spacing, in keeping with the NoPadding measurement.
                graphics.DrawString(text, font, brush, Math.Max(0, offsetX), Math.Max(0, offsetY), StringFormat.GenericTypographic);
            }
            return image;
        }

        /// <summary>
        /// An image of the given size with the text centred inside the margin.
        /// </summary>
        public static Image CreateImageFromText(string text, Font font, Color color, Size size, Padding margin)
        {
            // The Bitmap constructor throws on a zero or negative size.
            var image = new Bitmap(size.Width, size.Height);
            // A 32 by 32 image with a margin of 4 on every side centres the text in a 24 by 24
            // area starting at 4,4.
            var area = new RectangleF(margin.Left, margin.Top, size.Width - margin.Horizontal, size.Height - margin.Vertical);
            using (var graphics = Graphics.FromImage(image))
            using (var brush = new SolidBrush(color))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                graphics.DrawString(text, font, brush, area, format);
            }
            return image;
        }
    }
}
