/*
 * An entitlement payroll category with a settable calculation basis reference, plus get-only lists
 * of linked wages category ids and exempt category references, edited in place.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IEntitlementPayrollCategory : IPayrollCategoryBase
    {
        IEntitlementCalculationBasisPayrollCategoryRef CalculationBasisPayrollCategory { get; set; }
        IList<int> LinkedWagesCategoryIds { get; }
        IList<IEntitlementExemptPayrollCategoryRef> ExemptPayrollCategories { get; }
    }
}
