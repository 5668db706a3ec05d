/*
 * Declares the entitlement payroll category service. Unlike the expense and deduction services, a
 * new item is built from a gross hourly category id. It offers blank calculation-basis and
 * exemption references but no limit reference, and it lists allowable exemption summaries.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.API.Services.PayrollAU
{
    public interface IIntEntitlementPayrollCategoryService : IBusinessObjectService<IEntitlementPayrollCategory>
    {
        IEntitlementPayrollCategory GetCategoryByIdentifier(string identifier);
        IEntitlementPayrollCategory GetNewItem(int grossHourlyPayrollCategoryId);
        IEntitlementCalculationBasisPayrollCategoryRef GetNewCalculationBasisPayrollCategoryRef();
        IEntitlementExemptPayrollCategoryRef GetNewExemptionPayrollCategoryRef();
        IEnumerable<IEntitlementExemptPayrollCategorySummary> GetAllAllowableExemptions();
    }
}
