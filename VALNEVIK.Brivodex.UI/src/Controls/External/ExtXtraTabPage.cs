using DevExpress.XtraTab;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A page of the product tab control.
    /// </summary>
    public class ExtXtraTabPage : XtraTabPage
    {
    }
}
