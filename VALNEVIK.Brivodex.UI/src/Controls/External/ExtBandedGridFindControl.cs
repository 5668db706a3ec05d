namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// The find panel of a banded grid.
    /// </summary>
    public class ExtBandedGridFindControl : ExtGridFindControl
    {
    }
}
