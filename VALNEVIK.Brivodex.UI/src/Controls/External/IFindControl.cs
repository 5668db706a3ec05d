using System.Drawing;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// The find panel of a product grid.
    /// </summary>
    public interface IFindControl
    {
        void ResetToolTip();
        Font LciFindLabelFont { set; }
        Size? ClearButtonSize { get; set; }
    }
}
