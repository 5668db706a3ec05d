using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace VALNEVIK.Brivodex.UI.Controls.Standard
{
    /// <summary>
    /// A tool strip drop-down button with an icon-font icon; it tells whether its drop-down is open.
    /// </summary>
    public class StaToolStripDropDownButton : ToolStripDropDownButton, IIconTypeControl
    {
        public IconType IconType { get; set; }

        public bool IsDropDownOpened => DropDown.Visible;
    }
}
