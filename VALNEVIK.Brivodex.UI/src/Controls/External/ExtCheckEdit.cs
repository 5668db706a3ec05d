using DevExpress.XtraEditors;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A check box.
    /// </summary>
    public class ExtCheckEdit : CheckEdit
    {
    }
}
