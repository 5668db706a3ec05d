/*
 * A wages payroll category with a wage type held as text and a get-only list of exempt category
 * references.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IWagesPayrollCategory : IPayrollCategoryBase
    {
        string WageType { get; set; }
        IList<IWagesExemptPayrollCategoryRef> ExemptPayrollCategories { get; }
    }
}
