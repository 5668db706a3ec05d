using System.Drawing;

namespace VALNEVIK.Brivodex.UI.Controls.Utilities
{
    /// <summary>
    /// The two colours of a vertical gradient.
    /// </summary>
    public struct ColorGradient
    {
        public ColorGradient(Color top, Color bottom)
        {
            Top = top;
            Bottom = bottom;
        }

        public Color Top { get; }
        public Color Bottom { get; }
    }
}
