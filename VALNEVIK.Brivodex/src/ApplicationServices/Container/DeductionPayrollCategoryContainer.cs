/*
 * Holds a deduction payroll category with its related wages and limit categories or groups. It
 * also carries a new exemption reference, the allowable exemption summaries, and lists of employee
 * ids to link and unlink. All of these are settable.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    public class DeductionPayrollCategoryContainer : IDeductionPayrollCategoryContainer
    {
        public IDeductionPayrollCategory DeductionPayrollCategory { get; set; }

        public IWagesPayrollCategory WagesPayrollCategory { get; set; }

        public IWagesGroupPayrollCategory WagesGroupPayrollCategory { get; set; }

        /// <summary>
        /// Limit references are kept apart from the wages ones, each as either a single category or
        /// a group.
        /// </summary>
        public IWagesPayrollCategory LimitPayrollCategory { get; set; }

        public IWagesGroupPayrollCategory LimitGroupPayrollCategory { get; set; }

        public IDeductionExemptPayrollCategoryRef NewDeductionExemptPayrollCategoryRef { get; set; }

        public IList<IDeductionExemptPayrollCategorySummary> AllAllowableExemptions { get; set; }

        public IList<int> AddLinkedEmployees { get; set; }

        public IList<int> RemoveLinkedEmployees { get; set; }
    }
}
