using System.Drawing;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.ViewInfo;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A bar manager that draws the hover of its button items as a rounded box.
    /// </summary>
    public class ExtBarManager : BarManager
    {
        public ExtBarManager()
        {
            CustomDrawItem += (s, e) =>
            {
                if (e.State == BarLinkState.Highlighted && !(e.LinkInfo is BarEditLinkViewInfo))
                {
                    new CachedRoundedBackgroundPainter(new Border(HoverBorderRadius)).Paint(e.Graphics, e.Bounds, HoverBackgroundColor);
                }
            };
        }

        public int HoverBorderRadius { get; set; }
        public Color HoverBackgroundColor { get; set; } = SystemColors.ControlLight;
    }
}
