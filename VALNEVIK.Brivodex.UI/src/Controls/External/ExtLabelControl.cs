using DevExpress.XtraEditors;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    public class ExtLabelControl : LabelControl
    {
        public FontClass FontClass { get; set; }
    }
}
