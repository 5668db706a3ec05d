/*
 * Declares the deduction payroll category service over IDeductionPayrollCategory, with the same
 * shape as the expense service. It offers lookup by string identifier, a new item built from a
 * gross wages category id, blank calculation-basis, limit and exempt references, and the list of
 * allowable exemptions.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.API.Services.PayrollAU
{
    public interface IIntDeductionPayrollCategoryService : IBusinessObjectService<IDeductionPayrollCategory>
    {
        IDeductionPayrollCategory GetCategoryByIdentifier(string identifier);
        IDeductionPayrollCategory GetNewItem(int grossWagesPayrollCategoryId);
        IDeductionCalculationBasisPayrollCategoryRef GetNewDeductionCalculationBasisPayrollCategoryRef();
        IDeductionLimitPayrollCategoryRef GetNewDeductionLimitPayrollCategoryRef();
        IDeductionExemptPayrollCategoryRef GetNewDeductionExemptPayrollCategoryRef();
        IEnumerable<IDeductionExemptPayrollCategorySummary> GetAllAllowableExemptions();
    }
}
