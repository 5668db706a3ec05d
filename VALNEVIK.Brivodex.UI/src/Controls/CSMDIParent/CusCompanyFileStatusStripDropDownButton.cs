using System;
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
        private Image _imageNormal;

        /// <summary>
        /// Extra width added after the text.
        /// </summary>
        public int TextOffset { get; set; } = 8;
        public CompanyFileType CompanyFileType { get; set; }
        public IconType IconType { get; set; }
        public Image ImageNormal { get => _imageNormal; set { _imageNormal = value; Image = value; } }
        public Image ImageRollover { get; set; }
        public Image ImagePressed { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Image = ImageRollover ?? ImageNormal;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Image = ImageNormal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Image = ImagePressed ?? ImageNormal;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Image = ImageRollover ?? ImageNormal;
        }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            var size = base.GetPreferredSize(constrainingSize);
            return new Size(size.Width + TextOffset, size.Height);
        }
    }
}
