/*
 * Declares the wages payroll category service. It exposes the system hourly and salary wages
 * categories, builds new system or hourly items, and lists allowable exemptions and all hourly
 * wages. It also offers PreUpdateValidation, which returns validation results for an entity before
 * it is updated.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.API.Services.PayrollAU
{
    public interface IWagesPayrollCategoryService : IBusinessObjectService<IWagesPayrollCategory>
    {
        IWagesExemptPayrollCategoryRef GetNewWagesExemptPayrollCategoryRef();
        IWagesPayrollCategory GetSystemHourlyWages();
        IWagesPayrollCategory GetSystemSalaryWages();
        IWagesPayrollCategory GetNewSystemItem(bool salaryWagesPayrollCategory);
        IWagesPayrollCategory GetNewHourlyWagesItem();
        IEnumerable<IValidationResult> PreUpdateValidation(IWagesPayrollCategory entity);
        IEnumerable<IWagesExemptPayrollCategorySummary> GetAllAllowableExemptions();
        IEnumerable<IWagesPayrollCategory> GetAllHourlyWages();
    }
}
