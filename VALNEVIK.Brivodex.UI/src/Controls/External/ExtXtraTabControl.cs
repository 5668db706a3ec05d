using DevExpress.XtraTab;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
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
