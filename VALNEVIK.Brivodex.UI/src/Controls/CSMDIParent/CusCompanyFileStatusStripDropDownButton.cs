using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.API.Enums;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace VALNEVIK.Brivodex.UI.Controls.CSMDIParent
{
    /// <summary>
    /// The status-strip button of the open company file: its image follows the mouse (normal, rollover, pressed).
    /// </summary>
    public class CusCompanyFileStatusStripDropDownButton : ToolStripDropDownButton, IIconTypeControl
    {
        /// <summary>
        /// Extra width added after the text.
        /// </summary>
        public int TextOffset { get; set; } = 8;
        public CompanyFileType CompanyFileType { get; set; }
        public IconType IconType { get; set; }
        public Image ImageNormal { get; set; }
        public Image ImageRollover { get; set; }
        public Image ImagePressed { get; set; }

        public override Image Image
        {
            get => Pressed && ImagePressed != null ? ImagePressed : Selected && ImageRollover != null ? ImageRollover : ImageNormal ?? base.Image;
            set => base.Image = value;
        }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            var size = base.GetPreferredSize(constrainingSize);
            return new Size(size.Width + TextOffset, size.Height);
        }
    }
}
