/*
 * Lazily creates one SolidBrush per Color and hands back that same brush on every later request
 * for that colour.
 */
using System.Collections.Generic;
using System.Drawing;

namespace VALNEVIK.Brivodex.UI.Controls.Custom.Validation
{
    /// <summary>
    /// One solid brush per colour.
    /// </summary>
    public class BrushCache
    {
        private readonly Dictionary<Color, SolidBrush> _brushes = new Dictionary<Color, SolidBrush>();

        public SolidBrush GetSolidBrush(Color color)
        {
            if (!_brushes.TryGetValue(color, out var brush))
            {
                // Stored before it is returned, so later calls reuse this brush.
                _brushes[color] = brush = new SolidBrush(color);
            }
            return brush;
        }
    }
}
