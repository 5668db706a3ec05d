using DevExpress.XtraEditors;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    public class ExtCheckEdit : CheckEdit
    {
    }
}
