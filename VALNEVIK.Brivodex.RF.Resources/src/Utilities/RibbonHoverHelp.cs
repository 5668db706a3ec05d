/*
 * Title and tooltip text for a ribbon hover help, filled by HoverHelpUtil.
 */
namespace VALNEVIK.Brivodex.RF.Resources.Utilities
{
    public class RibbonHoverHelp
    {
        public string Title { get; set; }

        public string Tooltip { get; set; }
    }
}
