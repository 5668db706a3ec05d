/*
 * Holds an expense category edit. Unlike the entitlement container, its wages and limit categories
 * are settable and typed as IPayrollCategoryBase. It also carries exemption int pairs, the
 * employee ids to link or unlink, and a get-only exemption reference, selected employees and
 * business rules.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IExpensePayrollCategoryContainer : IObjectContainer
    {
        IExpensePayrollCategory PayrollCategory { get; set; }
        IPayrollCategoryBase WagesPayrollCategory { get; set; }
        IPayrollCategoryBase LimitPayrollCategory { get; set; }
        IEnumerable<Tuple<int, int>> ExemptList { get; set; }
        IEnumerable<int> AddLinkedEmployees { get; set; }
        IEnumerable<int> RemoveLinkedEmployees { get; set; }
        IExpenseExemptPayrollCategoryRef NewExemptionPayrollCategoryRef { get; }
        IEnumerable<int> SelectedEmployees { get; }
        IEnumerable<IBusinessRuleDescriptor> ExpensePayrollCategoryRules { get; }
    }
}
