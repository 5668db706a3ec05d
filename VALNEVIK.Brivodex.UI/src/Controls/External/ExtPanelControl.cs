/*
 * Panel that, once Border is set, paints itself as a rounded box in BackColor with its text on
 * top, over the parent's colour. With no border, both paint steps fall back to the base panel.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Framework.Enums;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A panel; with a border it paints its back colour as a rounded box.
    /// </summary>
    public class ExtPanelControl : PanelControl
    {
        private Border _border;

        public PanelClass PanelClass { get; set; }

        public Border Border
        {
            get => _border;
            // Invalidate so that setting or clearing the border repaints at once.
            set { _border = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Border == null)
            {
                base.OnPaint(e);
                return;
            }
            new CachedRoundedBackgroundPainter(Border).Paint(e.Graphics, ClientRectangle, BackColor);
            DrawText(e.Graphics, ClientRectangle, Text, Font, ForeColor);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Border == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            // The parent's colour fills the corners outside the rounded box, or Control when there
            // is no parent.
            using (var brush = new System.Drawing.SolidBrush(Parent?.BackColor ?? System.Drawing.SystemColors.Control))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }
}
