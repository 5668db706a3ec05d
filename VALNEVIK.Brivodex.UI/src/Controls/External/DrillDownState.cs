/*
 * Drill-down column states that ExtGridView passes to its reskin callback.
 */
namespace VALNEVIK.Brivodex.UI.Controls.External
{
    public enum DrillDownState
    {
        Disabled,
        Enabled,
        ExpandedRowIsFullyExpanded
    }
}
