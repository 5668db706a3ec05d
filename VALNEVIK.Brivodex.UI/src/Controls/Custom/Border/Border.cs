using System.Drawing;

namespace VALNEVIK.Brivodex.UI.Controls.Custom.Border
{
    /// <summary>
    /// A rounded border: its corner radius, and the width and colour of its line (no line when the width is 0).
    /// </summary>
    public class Border
    {
        public Border(int radius)
        {
            Radius = new BorderRadius(radius);
        }

        public Border(float width, Color color)
            : this(0)
        {
            Width = width;
            Color = color;
        }

        public BorderRadius Radius { get; set; }
        public float Width { get; }
        public Color Color { get; }
    }
}
