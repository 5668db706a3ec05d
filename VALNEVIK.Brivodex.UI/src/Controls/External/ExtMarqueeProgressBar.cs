using System.Drawing;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A marquee progress bar; with a border its bar has rounded ends.
    /// </summary>
    public class ExtMarqueeProgressBar : MarqueeProgressBarControl
    {
        public Border Border { get; set; }

        protected override void DrawBar(Graphics g, Rectangle bar)
        {
            if (Border == null)
            {
                base.DrawBar(g, bar);
            }
            else
            {
                new CachedRoundedBackgroundPainter(Border).Paint(g, bar, Appearance.GetForeColor(SystemColors.Highlight));
            }
        }
    }
}
