/*
 * Carries payroll setup data for a company file. This covers flags for whether payroll settings
 * exist and are loaded, the settings themselves, default account settings, employee card lookups
 * and company preferences. It also holds the business rule descriptors for the preferences and for
 * the default accounts.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    public class ESAPayrollContainer : IESAPayrollContainer
    {
        public bool HavePayrollSetting { get; set; }

        public bool IsPayrollLoaded { get; set; }

        /// <summary>
        /// Nullable, so an absent revision date stays distinct from any real date.
        /// </summary>
        public DateTime? TaxTableRevisionDate { get; set; }

        public IPayrollSettings PayrollSettings { get; set; }

        public IList<IDefaultAccountSetting> DefaultAccountSetting { get; set; }

        public IList<ICardLookup> AllEmployeeLookups { get; set; }

        public ICompanyPreferences CompanyPreferences { get; set; }

        public IList<IBusinessRuleDescriptor> CompanyPreferenceRules { get; set; }

        public IList<IBusinessRuleDescriptor> DefaultAccountsRules { get; set; }
    }
}
