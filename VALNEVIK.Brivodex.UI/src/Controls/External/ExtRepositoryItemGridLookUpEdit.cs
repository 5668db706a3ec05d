using DevExpress.XtraEditors.Repository;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// The settings of a grid lookup; with the new skin on, its view is a product grid view.
    /// </summary>
    public class ExtRepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEdit
    {
        private bool _turnOnNewSkin;

        public bool TurnOnNewSkin
        {
            get => _turnOnNewSkin;
            set
            {
                _turnOnNewSkin = value;
                if (value && !(View is ExtGridView))
                    View = new ExtGridView();
            }
        }
    }
}
