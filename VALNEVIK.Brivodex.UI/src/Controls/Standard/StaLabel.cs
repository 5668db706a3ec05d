using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Controls.External;

namespace VALNEVIK.Brivodex.UI.Controls.Standard
{
    /// <summary>
    /// A label whose font the skin picks by its font class.
    /// </summary>
    public class StaLabel : Label
    {
        public FontClass FontClass { get; set; }
    }
}
