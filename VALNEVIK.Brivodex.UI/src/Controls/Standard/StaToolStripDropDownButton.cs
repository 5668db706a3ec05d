using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace VALNEVIK.Brivodex.UI.Controls.Standard
{
    public class StaToolStripDropDownButton : ToolStripDropDownButton, IIconTypeControl
    {
        public IconType IconType { get; set; }

        public bool IsDropDownOpened => DropDown.Visible;
    }
}
