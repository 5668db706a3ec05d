using System.Drawing;
using VALNEVIK.Brivodex.UI.API.Enums;

namespace VALNEVIK.Brivodex.UI.Controls.Utilities
{
    /// <summary>
    /// Turns a colour palette into the gradient a section is painted with.
    /// </summary>
    public static class ColourPaletteExtensions
    {
        /// <summary>
        /// The gradient a section of the palette is painted with.
        /// </summary>
        public static ColorGradient AsColorGradient(this ColourPaletteList palette)
        {
            switch (palette)
            {
                case ColourPaletteList.Blue:
                    return new ColorGradient(Color.FromArgb(232, 241, 251), Color.FromArgb(214, 232, 250));
                default:
                    return new ColorGradient(Color.FromArgb(245, 245, 245), Color.FromArgb(230, 230, 230));
            }
        }
    }
}
