using System.Windows.Forms;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    public class ExtToolStripStatusLabel : ToolStripStatusLabel
    {
    }
}
