using DevExpress.XtraTab;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    public class ExtXtraTabPage : XtraTabPage
    {
    }
}
