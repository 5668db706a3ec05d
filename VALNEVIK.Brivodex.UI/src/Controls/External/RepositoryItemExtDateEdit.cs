using DevExpress.XtraEditors.Repository;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// The settings of a product date edit in a grid cell.
    /// </summary>
    public class RepositoryItemExtDateEdit : RepositoryItemDateEdit
    {
    }
}
