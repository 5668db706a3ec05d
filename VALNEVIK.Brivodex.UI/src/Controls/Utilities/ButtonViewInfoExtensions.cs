using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace VALNEVIK.Brivodex.UI.Controls.Utilities
{
    /// <summary>
    /// Gives the paint state of a button.
    /// </summary>
    public static class ButtonViewInfoExtensions
    {
        /// <summary>
        /// The paint state of the button (normal, hot, pressed, selected, disabled).
        /// </summary>
        public static SimpleButtonViewInfo GetButtonViewInfo(this SimpleButton button)
        {
            return button.ViewInfo;
        }
    }
}
