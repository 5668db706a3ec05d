/*
 * Declares the container for a superannuation payroll category. It has a slot for each of the
 * three category kinds, expense, deduction after tax and deduction before tax. It also holds a
 * wages category or group, a second calculation-basis wages category or group, and three lists of
 * employee ids.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface ISuperannuationPayrollCategoryContainer : IObjectContainer
    {
        ISuperannuationPayrollCategory SuperannuationPayrollCategory { get; set; }
        ISuperannuationDeductionAfterTaxPayrollCategory SuperannuationDeductionAfterTaxPayrollCategory { get; set; }
        ISuperannuationDeductionBeforeTaxPayrollCategory SuperannuationDeductionBeforeTaxPayrollCategory { get; set; }
        IWagesPayrollCategory WagesPayrollCategory { get; set; }
        IWagesGroupPayrollCategory WagesGroupPayrollCategory { get; set; }
        /// <summary>
        /// Separate from WagesPayrollCategory, so the calculation basis can point at a different
        /// category or group.
        /// </summary>
        IWagesPayrollCategory CalculationBasisWagesPayrollCategory { get; set; }
        IWagesGroupPayrollCategory CalculationBasisWagesGroupPayrollCategory { get; set; }
        /// <summary>
        /// Employee ids are plain ints; the Add and Remove lists are held apart from the selected
        /// list.
        /// </summary>
        IEnumerable<int> SelectedLinkedEmployees { get; set; }
        IEnumerable<int> AddLinkedEmployees { get; set; }
        IEnumerable<int> RemoveLinkedEmployees { get; set; }
    }
}
