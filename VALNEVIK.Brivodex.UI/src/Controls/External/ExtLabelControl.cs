using DevExpress.XtraEditors;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A label whose font the skin picks by its font class.
    /// </summary>
    public class ExtLabelControl : LabelControl
    {
        public FontClass FontClass { get; set; }
    }
}
