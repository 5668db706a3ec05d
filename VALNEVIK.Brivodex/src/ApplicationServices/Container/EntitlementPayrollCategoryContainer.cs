/*
 * Holds an entitlement payroll category with its exemption pairs and the employee ids to link or
 * unlink, all of them settable. It also exposes a new exemption reference, the selected employees,
 * a wages category, an hourly group category and the entitlement business rules. Those five
 * properties have private setters and can only be set from inside the class.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    public class EntitlementPayrollCategoryContainer : IEntitlementPayrollCategoryContainer
    {
        public IEntitlementPayrollCategory PayrollCategory { get; set; }

        /// <summary>
        /// Each exemption is held as a pair of ints.
        /// </summary>
        public IEnumerable<Tuple<int, int>> ExemptList { get; set; }

        public IEnumerable<int> AddLinkedEmployees { get; set; }

        public IEnumerable<int> RemoveLinkedEmployees { get; set; }

        public IEntitlementExemptPayrollCategoryRef NewExemptionPayrollCategoryRef { get; private set; }

        public IEnumerable<int> SelectedEmployees { get; private set; }

        public IWagesPayrollCategory WagesPayrollCategory { get; private set; }

        public IHourlyGroupPayrollCategory HourlyGroupPayrollCategory { get; private set; }

        public IEnumerable<IBusinessRuleDescriptor> EntitlementPayrollCategoryRules { get; private set; }
    }
}
