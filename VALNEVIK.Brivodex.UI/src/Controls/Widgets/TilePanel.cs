using System.Windows.Forms;

namespace VALNEVIK.Brivodex.UI.Controls.Widgets
{
    /// <summary>
    /// Holds tiles in rows.
    /// </summary>
    public class TilePanel : FlowLayoutPanel
    {
        public TilePanel()
        {
            AutoScroll = true;
            Padding = new Padding(8);
        }
    }
}
