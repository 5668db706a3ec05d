using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace VALNEVIK.Brivodex.UI.Controls.Standard
{
    /// <summary>
    /// A menu item with an icon-font icon and a tag image (such as "New") drawn at its right.
    /// </summary>
    public class StaToolStripItem : ToolStripMenuItem, IIconTypeControl
    {
        public IconType IconType { get; set; }
        public TagType TagType { get; set; }
        public Image TagImage { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (TagImage != null)
            {
                e.Graphics.DrawImage(TagImage, Width - TagImage.Width - 24, (Height - TagImage.Height) / 2, TagImage.Width, TagImage.Height);
            }
        }
    }
}
