// Stand-in for the payroll service's exemption lists: the categories a payroll category may be
// exempt from are the wages categories of the company file.
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace PayrollTypedWireServer
{
    public static class Exemptions
    {
        /// <summary>
        /// One summary (its PayrollCategoryId) per wages category.
        /// </summary>
        public static TSummary[] FromWages<TSummary>(PayrollStore store) where TSummary : class
        {
            return store.All<IWagesPayrollCategory>().Select(wages =>
            {
                TSummary summary = ARLiveDynamicType<TSummary>.NewOrderedInstance();
                Wire.Set(summary, "PayrollCategoryId", wages.Id);
                return summary;
            }).ToArray();
        }
    }
}
