using DevExpress.XtraEditors.Repository;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    public class RepositoryItemExtDateEdit : RepositoryItemDateEdit
    {
    }
}
