/*
 * Overrides three calendar drawing hooks, each falling back to the base drawing when its option is
 * unset: CellBorder for day cells, ShowWeekDaysSeperator for the line, and the Footer's button
 * appearances.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// The calendar of the date popups: rounded day cells with a cell border, an optional line under the week days,
    /// and footer buttons drawn with their own appearances.
    /// </summary>
    public class ExtPopupCalendarControl : CalendarControl
    {
        public Border CellBorder { get; set; }
        public bool ShowWeekDaysSeperator { get; set; } = true;
        public CalendarFooter Footer { get; } = new CalendarFooter();

        protected override void DrawCellBackground(Graphics g, Rectangle bounds, Color color)
        {
            if (CellBorder == null)
            {
                base.DrawCellBackground(g, bounds, color);
            }
            else
            {
                // Shrinking by one pixel on each side keeps neighbouring rounded cells from
                // touching: a 30×20 cell is painted as 28×18.
                new CachedRoundedBackgroundPainter(CellBorder).Paint(g, Rectangle.Inflate(bounds, -1, -1), color);
            }
        }

        protected override void DrawWeekDaysSeparator(Graphics g, int y)
        {
            if (ShowWeekDaysSeperator)
            {
                base.DrawWeekDaysSeparator(g, y);
            }
        }

        protected override AppearanceObject GetFooterButtonAppearance(bool todayButton, bool hot)
        {
            var button = (todayButton ? Footer.TodayButtonInfo : Footer.ClearButtonInfo).Button;
            var appearance = hot ? button.AppearanceHovered : button.Appearance;
            // A footer appearance is used only when it sets a fore colour or a font; otherwise the
            // calendar's default for that button and hover state applies.
            return appearance.Options.UseForeColor || appearance.Options.UseFont ? appearance : base.GetFooterButtonAppearance(todayButton, hot);
        }
    }
}
