// Stand-in for the report and form engine's print page: one printed page of a form, here a line of text.
using System.Windows.Controls;

namespace VALNEVIK.Brivodex.RF.Core.Presentation.Documents
{
    public class RFPrintPage : UserControl
    {
        public RFPrintPage(string text)
        {
            Content = new TextBlock { Text = text };
        }
    }
}
