using System.Linq;
using DevExpress.XtraEditors.Popup;
using VALNEVIK.Brivodex.UI.Controls.External;

namespace VALNEVIK.Brivodex.UI.Controls.Extensions
{
    /// <summary>
    /// Finds the product buttons of a grid lookup's popup.
    /// </summary>
    public static class PopupGridLookUpEditFormExtensions
    {
        /// <summary>
        /// Finds a button of the popup by its name.
        /// </summary>
        public static bool TryGetButtonByName(this PopupGridLookUpEditForm form, string name, out ExtSimpleButton button)
        {
            button = form.Controls.Find(name, true).OfType<ExtSimpleButton>().FirstOrDefault();
            return button != null;
        }
    }
}
