using DevExpress.XtraBars;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    public class ExtBarEditItem : BarEditItem
    {
    }
}
