using DevExpress.XtraEditors;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A group box with a caption.
    /// </summary>
    public class ExtGroupControl : GroupControl
    {
    }
}
