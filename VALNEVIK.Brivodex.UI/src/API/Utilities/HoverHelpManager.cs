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
            ("ReportSelectionWindow", "GSTReportsTab", "NewZealand", null, new HoverHelp("GST Reports Tab", "Report Selection Window", "GST Reports Tab")),
        };

        /// <summary>
        /// The entry for the field in the region and product, or null when there is none.
        /// </summary>
        public static HoverHelp GetHoverHelp(string formId, string fieldId, string region, string productCode)
        {
            return Entries
                .Where(e => e.FormId == formId && e.FieldId == fieldId
                    && (e.Region == null || e.Region == region)
                    && (e.ProductCode == null || e.ProductCode == productCode))
                .Select(e => e.Help)
                .FirstOrDefault();
        }
    }
}
