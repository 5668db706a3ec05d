namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// The settings of a product grid lookup: its view is a product grid view; with the new skin on, the popup takes
    /// the item's appearance.
    /// </summary>
    public class ExtRepositoryItemGridLookUpEdit : DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit
    {
        public ExtRepositoryItemGridLookUpEdit()
        {
            View = new ExtGridView();
        }

        public bool TurnOnNewSkin { get; set; }
    }
}
