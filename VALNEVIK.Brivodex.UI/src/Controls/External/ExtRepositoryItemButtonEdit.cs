using DevExpress.XtraEditors.Repository;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// The settings of a product button edit in a grid cell.
    /// </summary>
    public class ExtRepositoryItemButtonEdit : RepositoryItemButtonEdit
    {
    }
}
