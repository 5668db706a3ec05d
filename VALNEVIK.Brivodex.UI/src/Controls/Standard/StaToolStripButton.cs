using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace VALNEVIK.Brivodex.UI.Controls.Standard
{
    public class StaToolStripButton : ToolStripButton, IIconTypeControl
    {
        public IconType IconType { get; set; }
    }
}
