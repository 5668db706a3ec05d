/*
 * Gathers what a deduction category edit needs into one object. It holds the deduction itself and
 * the wages and limit categories, each available as a single wages category or a wages group. It
 * also holds a blank exemption reference, the allowable exemptions, and lists of employee ids to
 * link and unlink.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IDeductionPayrollCategoryContainer : IObjectContainer
    {
        IDeductionPayrollCategory DeductionPayrollCategory { get; set; }
        IWagesPayrollCategory WagesPayrollCategory { get; set; }
        IWagesGroupPayrollCategory WagesGroupPayrollCategory { get; set; }
        IWagesPayrollCategory LimitPayrollCategory { get; set; }
        IWagesGroupPayrollCategory LimitGroupPayrollCategory { get; set; }
        IDeductionExemptPayrollCategoryRef NewDeductionExemptPayrollCategoryRef { get; set; }
        IList<IDeductionExemptPayrollCategorySummary> AllAllowableExemptions { get; set; }
        IList<int> AddLinkedEmployees { get; set; }
        IList<int> RemoveLinkedEmployees { get; set; }
    }
}
