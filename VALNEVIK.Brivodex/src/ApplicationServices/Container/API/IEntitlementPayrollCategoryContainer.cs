/*
 * Holds an entitlement category edit. Its settable members are the category, an exemption list of
 * int pairs, and the ids of employees to link or unlink. Its get-only members are a blank
 * exemption reference, the selected employees, the wages and hourly group categories, and the
 * entitlement business rules.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IEntitlementPayrollCategoryContainer : IObjectContainer
    {
        IEntitlementPayrollCategory PayrollCategory { get; set; }
        IEnumerable<Tuple<int, int>> ExemptList { get; set; }
        IEnumerable<int> AddLinkedEmployees { get; set; }
        IEnumerable<int> RemoveLinkedEmployees { get; set; }
        IEntitlementExemptPayrollCategoryRef NewExemptionPayrollCategoryRef { get; }
        IEnumerable<int> SelectedEmployees { get; }
        IWagesPayrollCategory WagesPayrollCategory { get; }
        IHourlyGroupPayrollCategory HourlyGroupPayrollCategory { get; }
        IEnumerable<IBusinessRuleDescriptor> EntitlementPayrollCategoryRules { get; }
    }
}
