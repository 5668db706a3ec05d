/*
 * Date popup that uses the product calendar and takes its back and border colours from
 * AppearanceDropDown. Each appearance change recolours both the form and the calendar and
 * repaints. Painting draws a one-pixel border over the base output.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// The date popup: the product calendar in a box painted with the drop-down appearance.
    /// </summary>
    public class ExtPopupDateEditForm : PopupDateEditForm
    {
        public ExtPopupDateEditForm(DateEdit ownerEdit)
            : base(ownerEdit)
        {
            // The 1-pixel padding leaves room for the border drawn in OnPaint.
            Padding = new Padding(1);
            AppearanceDropDown.Changed += (s, e) =>
            {
                // The current BackColor is passed as the fallback, so the colour stays unchanged
                // when the appearance sets no back colour.
                BackColor = Calendar.BackColor = AppearanceDropDown.GetBackColor(BackColor);
                Invalidate();
            };
        }

        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();

        protected override CalendarControlBase CreateCalendar() => new ExtPopupCalendarControl();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(AppearanceDropDown.GetBorderColor(SystemColors.ControlDark)))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
