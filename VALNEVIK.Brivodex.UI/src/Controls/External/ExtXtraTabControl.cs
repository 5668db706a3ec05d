using DevExpress.XtraTab;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A tab control whose first tab header starts HeaderIndent from its edge.
    /// </summary>
    public class ExtXtraTabControl : XtraTabControl
    {
        private int _headerIndent;

        /// <summary>
        /// How far the first tab header is from the control's edge.
        /// </summary>
        public int HeaderIndent
        {
            get => _headerIndent;
            set { _headerIndent = value; Invalidate(); }
        }

        protected override int FirstHeaderOffset => HeaderIndent;
    }
}
