using System.Windows.Forms;
using DevExpress.Utils;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A tooltip controller that shows a super tooltip.
    /// </summary>
    public class ExtToolTipController : ToolTipController
    {
        public SuperToolTip SuperToolTip { get; set; }

        protected override SuperToolTip GetSuperTip(Control control) => SuperToolTip;
    }
}
