/*
 * Builds a ribbon tooltip for a form field from HoverHelpManager, keyed by the current profile's
 * compliance region name and numeric product code. Returns null when no profile is set or no help
 * exists.
 */
using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.UI.API.Utilities;

namespace VALNEVIK.Brivodex.RF.Resources.Utilities
{
    public class HoverHelpUtil
    {
        public static RibbonHoverHelp GetRibbonHoverHelp(string formId, string fieldId)
        {
            RibbonHoverHelp ribbonHoverHelp = null;
            IProductProfile productProfile = RFResourcesProductInfo.Current;
            if (productProfile == null)
            {
                return null;
            }
            var hoverHelp = HoverHelpManager.GetHoverHelp(formId, fieldId, productProfile.ComplianceRegion.ToString(), ((int)productProfile.ProductCode).ToString());
            if (hoverHelp != null)
            {
                ribbonHoverHelp = new RibbonHoverHelp();
                ribbonHoverHelp.Title = hoverHelp.HelpTitle;
                foreach (var text in hoverHelp.HelpText)
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        // Each non-empty line is appended followed by a space. Tooltip starts null
                        // and stays null if every line is empty.
                        ribbonHoverHelp.Tooltip += text + " ";
                    }
                }
            }
            return ribbonHoverHelp;
        }
    }
}
