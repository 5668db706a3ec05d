using DevExpress.XtraBars;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A bar item that holds an editor.
    /// </summary>
    public class ExtBarEditItem : BarEditItem
    {
    }
}
