/*
 * Holds an expense payroll category with its wages and limit categories, exemption pairs, and
 * employee ids to link or unlink, all settable. It also exposes a new exemption reference, the
 * selected employees and the expense business rules. Those three properties can only be set from
 * inside the class.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    public class ExpensePayrollCategoryContainer : IExpensePayrollCategoryContainer
    {
        public IExpensePayrollCategory PayrollCategory { get; set; }

        /// <summary>
        /// Typed as the base category interface, so any category kind fits here; the limit slot
        /// works the same way.
        /// </summary>
        public IPayrollCategoryBase WagesPayrollCategory { get; set; }

        public IPayrollCategoryBase LimitPayrollCategory { get; set; }

        public IEnumerable<Tuple<int, int>> ExemptList { get; set; }

        public IEnumerable<int> AddLinkedEmployees { get; set; }

        public IEnumerable<int> RemoveLinkedEmployees { get; set; }

        public IExpenseExemptPayrollCategoryRef NewExemptionPayrollCategoryRef { get; private set; }

        public IEnumerable<int> SelectedEmployees { get; private set; }

        public IEnumerable<IBusinessRuleDescriptor> ExpensePayrollCategoryRules { get; private set; }
    }
}
