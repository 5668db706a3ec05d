/*
 * Bundles payroll setup state into one object. It holds flags for whether payroll settings exist
 * and whether payroll is loaded, an optional tax table revision date, the payroll settings,
 * default accounts, employee card lookups and company preferences. It also holds the business rule
 * descriptors for company preferences and for default accounts.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IESAPayrollContainer : IObjectContainer
    {
        bool HavePayrollSetting { get; set; }
        bool IsPayrollLoaded { get; set; }
        DateTime? TaxTableRevisionDate { get; set; }
        IPayrollSettings PayrollSettings { get; set; }
        IList<IDefaultAccountSetting> DefaultAccountSetting { get; set; }
        IList<ICardLookup> AllEmployeeLookups { get; set; }
        ICompanyPreferences CompanyPreferences { get; set; }
        IList<IBusinessRuleDescriptor> CompanyPreferenceRules { get; set; }
        IList<IBusinessRuleDescriptor> DefaultAccountsRules { get; set; }
    }
}
