using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// The Clear and Today buttons of a calendar footer.
    /// </summary>
    public class CalendarFooter
    {
        public EditorButtonObjectInfoArgs ClearButtonInfo { get; } = new EditorButtonObjectInfoArgs(new EditorButton());
        public EditorButtonObjectInfoArgs TodayButtonInfo { get; } = new EditorButtonObjectInfoArgs(new EditorButton());
    }
}
