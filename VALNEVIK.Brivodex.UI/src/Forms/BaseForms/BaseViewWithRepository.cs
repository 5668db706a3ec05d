using System;
using DevExpress.XtraEditors.Popup;

namespace VALNEVIK.Brivodex.UI.Forms.BaseForms
{
    /// <summary>
    /// A view with lookups of its repository; the skin gives it how to style a lookup's popup, and the offset at
    /// which its content starts below the header.
    /// </summary>
    public class BaseViewWithRepository : BaseViewContainer
    {
        private int _skinOffset;

        /// <summary>
        /// Styles each grid lookup popup of the view as it opens.
        /// </summary>
        public Action<PopupGridLookUpEditForm> RenderSkinForPopupGridLookUpEditForm { get; set; }

        public int SkinOffset
        {
            get => _skinOffset;
            set { _skinOffset = value; Padding = new System.Windows.Forms.Padding(0, value, 0, 0); }
        }
    }
}
