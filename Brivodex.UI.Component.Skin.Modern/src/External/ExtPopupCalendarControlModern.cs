/*
 * Configures the popup calendar for the modern skin in one setup block. It turns off animation,
 * holiday highlighting and time editing, switches the Today button on, and fixes 34x34 cells,
 * padding and uppercase weekday names. It then restyles the calendar appearance and the footer
 * buttons through shared extensions, using the skin palette and font.
 */
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtPopupCalendarControlModern : BaseComponentSkin<ExtPopupCalendarControl>
    {
        public ExtPopupCalendarControlModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtPopupCalendarControl> CreateDescriptor()
        {
            return new StyleDescriptor<ExtPopupCalendarControl>()
                .Once(_ =>
                {
                    _.AllowAnimatedContentChange = false;
                    _.HighlightHolidays = false;
                    _.CalendarTimeEditing = DefaultBoolean.False;
                    _.ShowTodayButton = true;
                    _.CellSize = new Size(34, 34);
                    _.Padding = new Padding(8, 3, 8, 10);
                    _.CaseWeekDayAbbreviations = DevExpress.XtraEditors.Controls.TextCaseMode.UpperCase;
                    _.CellBorder = new Border(4);
                    _.ShowWeekDaysSeperator = false;
                    _.CalendarAppearance.UpdateCalendarAppearances(SkinPalette, SkinFont);
                    // The Clear button is styled only if the control already shows it. The Today
                    // check below always passes, because ShowTodayButton was set to true above.
                    if (_.ShowClearButton)
                    {
                        _.Footer.ClearButtonInfo.UpdateButtonAppearances(SkinPalette, SkinFont);
                    }
                    if (_.ShowTodayButton)
                    {
                        _.Footer.TodayButtonInfo.UpdateButtonAppearances(SkinPalette, SkinFont);
                    }
                });
        }
    }
}
