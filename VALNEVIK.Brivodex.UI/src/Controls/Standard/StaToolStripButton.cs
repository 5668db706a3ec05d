using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace VALNEVIK.Brivodex.UI.Controls.Standard
{
    /// <summary>
    /// A tool strip button with an icon-font icon.
    /// </summary>
    public class StaToolStripButton : ToolStripButton, IIconTypeControl
    {
        public IconType IconType { get; set; }
    }
}
