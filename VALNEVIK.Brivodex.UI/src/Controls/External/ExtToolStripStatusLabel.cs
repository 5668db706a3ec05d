using System.Windows.Forms;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A label of the status strip.
    /// </summary>
    public class ExtToolStripStatusLabel : ToolStripStatusLabel
    {
    }
}
