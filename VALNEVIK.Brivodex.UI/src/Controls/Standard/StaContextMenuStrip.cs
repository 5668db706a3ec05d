using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;

namespace VALNEVIK.Brivodex.UI.Controls.Standard
{
    /// <summary>
    /// A context menu that holds the painter of its rounded item highlights for the skin's renderer.
    /// </summary>
    public class StaContextMenuStrip : ContextMenuStrip
    {
        /// <summary>
        /// The painter of the rounded item highlights, shared with the strip's renderer.
        /// </summary>
        public CachedRoundedBackgroundPainter RoundedBackgroundPainter { get; set; }
    }
}
