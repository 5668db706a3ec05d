using System;
using System.Linq;

namespace VALNEVIK.Brivodex.UI.API.Utilities
{
    /// <summary>
    /// Hover help for the fields of the product's windows, from the table below.
    /// </summary>
    public static class HoverHelpManager
    {
        /// <summary>
        /// A null region or product code (the code's number) serves every region or product.
        /// </summary>
        private static readonly (string FormId, string FieldId, string Region, string ProductCode, HoverHelp Help)[] Entries =
        {
            ("FormDesignerRibbonWindow", "Save", null, null, new HoverHelp("Save", "Saves the form layout.", "Saved layouts are offered when you print.")),
            ("FormDesignerRibbonWindow", "Print", null, null, new HoverHelp("Print", "Prints the form for the selected records.")),
            ("ReportSelectionWindow", "GSTReportsTab", "Australia", null, new HoverHelp("GST Reports", "Reports of GST collected and paid, for the BAS.")),
            ("ReportSelectionWindow", "GSTReportsTab", "NewZealand", null, new HoverHelp("GST Reports", "Reports of GST collected and paid, for the GST return.")),
        };

        /// <summary>
        /// The entry for the field that fits the region and product most closely (region and product, then region,
        /// then product, then neither), or null when there is none. Ids are matched ignoring case.
        /// </summary>
        public static HoverHelp GetHoverHelp(string formId, string fieldId, string region, string productCode)
        {
            return Entries
                .Where(e => string.Equals(e.FormId, formId, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(e.FieldId, fieldId, StringComparison.OrdinalIgnoreCase)
                    && (e.Region == null || e.Region == region)
                    && (e.ProductCode == null || e.ProductCode == productCode))
                .OrderByDescending(e => (e.Region != null ? 2 : 0) + (e.ProductCode != null ? 1 : 0))
                .Select(e => e.Help)
                .FirstOrDefault();
        }
    }
}
