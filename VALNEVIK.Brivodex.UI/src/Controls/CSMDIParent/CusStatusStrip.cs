using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;

namespace VALNEVIK.Brivodex.UI.Controls.CSMDIParent
{
    /// <summary>
    /// A status strip that holds the painter of its rounded item highlights for the skin's renderer.
    /// </summary>
    public class CusStatusStrip : StatusStrip
    {
        /// <summary>
        /// The painter of the rounded item highlights, shared with the strip's renderer.
        /// </summary>
        public CachedRoundedBackgroundPainter RoundedBackgroundPainter { get; set; }
    }
}
