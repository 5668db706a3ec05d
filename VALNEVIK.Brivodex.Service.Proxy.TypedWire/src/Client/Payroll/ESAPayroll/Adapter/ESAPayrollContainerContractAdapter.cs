/*
 * Translates a payroll container between the in-process object graph and TypedWire contract
 * objects, in both directions. ToWire fills an ordered dynamic instance, and ApplyWire fills a new
 * concrete ESAPayrollContainer. Each bulk-copies writable interface properties through
 * TypedWirePropertyCopier, skipping the six nested members in ExcludedProperties, then sets those
 * six explicitly through private overloads chosen by parameter type. Company preferences take an
 * extra branch so the internal preferences type gets its own exclusion set and credit-term
 * handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.ESAPayroll.Adapter
{
    /// <summary>
    /// Converts the ESA Payroll container/API surface into generated TypedWire contracts.
    /// </summary>
    public static class ESAPayrollContainerContractAdapter
    {
        /// <summary>
        /// Each name here is assigned by hand in both ToWire and ApplyWire after the bulk copy, so
        /// an entry added here without those assignments would leave that member unset on the
        /// result.
        /// </summary>
        private static readonly HashSet<string> ExcludedProperties = new HashSet<string>(StringComparer.Ordinal)
        {
            nameof(IESAPayrollContainer.PayrollSettings),
            nameof(IESAPayrollContainer.DefaultAccountSetting),
            nameof(IESAPayrollContainer.AllEmployeeLookups),
            nameof(IESAPayrollContainer.CompanyPreferences),
            nameof(IESAPayrollContainer.CompanyPreferenceRules),
            nameof(IESAPayrollContainer.DefaultAccountsRules)
        };
        
        /// <summary>
        /// Names skipped when IIntCompanyPreferences is copied in either direction, so neither the
        /// credit-limit password nor IntegrateMPoweredServices comes through the copier.
        /// </summary>
        private static readonly HashSet<string> CompanyPreferencesExcludedProperties = new HashSet<string>(StringComparer.Ordinal)
        {
            nameof(IIntCompanyPreferences.CreditLimitWarningPassword),
            nameof(IIntCompanyPreferences.IntegrateMPoweredServices)
        };


        /// <summary>
        /// Throws on a null container; a null PayrollSettings, CompanyPreferences, setting list or
        /// lookup list maps to null on the wire object.
        /// </summary>
        public static IESAPayrollContainer ToWire(IESAPayrollContainer source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            var wire = ARLiveDynamicType<IESAPayrollContainer>.NewOrderedInstance();
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(source, wire, ExcludedProperties);

            // Each call resolves by static type to the matching overload, e.g. AllEmployeeLookups
            // goes to the IEnumerable<ICardLookup> one.
            wire.PayrollSettings = ToWire(source.PayrollSettings);
            wire.DefaultAccountSetting = ToWire(source.DefaultAccountSetting);
            wire.AllEmployeeLookups = ToWire(source.AllEmployeeLookups);
            wire.CompanyPreferences = ToWire(source.CompanyPreferences);
            wire.CompanyPreferenceRules = ToWire(source.CompanyPreferenceRules);
            wire.DefaultAccountsRules = ToWire(source.DefaultAccountsRules);

            return wire;
        }

        /// <summary>
        /// Uses the same exclusion set as ToWire, so the six nested members reach the client
        /// instance only through the FromWire overloads below.
        /// </summary>
        public static IESAPayrollContainer ApplyWire(IESAPayrollContainer wire)
        {
            if (wire == null)
            {
                throw new ArgumentNullException(nameof(wire));
            }

            Brivodex.ApplicationServices.Container.ESAPayrollContainer clientInstance = new Brivodex.ApplicationServices.Container.ESAPayrollContainer();
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(wire, clientInstance, ExcludedProperties);

            clientInstance.PayrollSettings = FromWire(wire.PayrollSettings);
            clientInstance.DefaultAccountSetting = FromWire(wire.DefaultAccountSetting);
            clientInstance.AllEmployeeLookups = FromWire(wire.AllEmployeeLookups);
            clientInstance.CompanyPreferences = FromWire(wire.CompanyPreferences);
            clientInstance.CompanyPreferenceRules = FromWire(wire.CompanyPreferenceRules);
            clientInstance.DefaultAccountsRules = FromWire(wire.DefaultAccountsRules);

            return clientInstance;
        }

        private static IPayrollSettings ToWire(IPayrollSettings value)
        {
            return value == null ? null : TypedWirePropertyCopier.CreateWire<IPayrollSettings>(value);
        }

        private static ICompanyPreferences ToWire(ICompanyPreferences value)
        {
            if (value == null)
            {
                return null;
            }

            // Special handling for IIntCompanyPreferences to avoid copying 
            // complex property (IntegrateMPoweredServices) without a corresponding wire type.
            if (value is IIntCompanyPreferences intCompanyPreferences)
            {
                // Because intCompanyPreferences is typed IIntCompanyPreferences, overload
                // resolution picks the more specific ToWire(IIntCompanyPreferences) instead of
                // recursing into this method; FromWire below relies on the same rule.
                return ToWire(intCompanyPreferences);
            }

            return TypedWirePropertyCopier.CreateWire<ICompanyPreferences>(value);
        }

        private static IList<IDefaultAccountSetting> ToWire(IEnumerable<IDefaultAccountSetting> values)
        {
            // Null input yields null rather than an empty list, and null elements are dropped: [a,
            // null, b] becomes a two-item list.
            return values?.Where(value => value != null).Select(value => TypedWirePropertyCopier.CreateWire<IDefaultAccountSetting>(value)).ToList();
        }

        private static IList<ICardLookup> ToWire(IEnumerable<ICardLookup> values)
        {
            return values?.Where(value => value != null).Select(value => TypedWirePropertyCopier.CreateWire<ICardLookup>(value)).ToList();
        }

        private static IList<IBusinessRuleDescriptor> ToWire(IEnumerable<IBusinessRuleDescriptor> values)
        {
            // ToList turns the shared adapter's sequence into the IList the container property
            // expects; a null from the adapter stays null.
            return TypedWireBusinessRuleDescriptorAdapter.ToWire(values)?.ToList();
        }

        private static IPayrollSettings FromWire(IPayrollSettings value)
        {
            return value == null ? null : TypedWirePropertyCopier.CreateWire<IPayrollSettings>(value);
        }

        private static ICompanyPreferences FromWire(ICompanyPreferences value)
        {
            if (value == null)
            {
                return null;
            }

            if (value is IIntCompanyPreferences intCompanyPreferences)
            {
                return FromWire(intCompanyPreferences);
            }

            return TypedWirePropertyCopier.CreateWire<ICompanyPreferences>(value);
        }

        /// <summary>
        /// Reached only after the null check in ToWire(ICompanyPreferences), so value is non-null.
        /// After the filtered copy, both credit-term members are replaced by ITerm copies, with
        /// null staying null.
        /// </summary>
        private static IIntCompanyPreferences ToWire(IIntCompanyPreferences value)
        {
            var wire = TypedWirePropertyCopier.CreateWire<IIntCompanyPreferences>(value, CompanyPreferencesExcludedProperties);
             wire.CustomerCreditTerms = ToWire(value.CustomerCreditTerms);
             wire.SupplierCreditTerms = ToWire(value.SupplierCreditTerms);


            return wire;
        }

        /// <summary>
        /// Mirrors the IIntCompanyPreferences ToWire, with the same exclusions and term handling,
        /// and likewise is reached only with a non-null value.
        /// </summary>
        private static IIntCompanyPreferences FromWire(IIntCompanyPreferences value)
        {
            IIntCompanyPreferences wire = TypedWirePropertyCopier.CreateWire<IIntCompanyPreferences>(value, CompanyPreferencesExcludedProperties);
            wire.CustomerCreditTerms = FromWire(value.CustomerCreditTerms);
            wire.SupplierCreditTerms = FromWire(value.SupplierCreditTerms);
            return wire;
        }

        private static ITerm ToWire(ITerm value)
        {
            return value == null ? null : TypedWirePropertyCopier.CreateWire<ITerm>(value);
        }

        private static ITerm FromWire(ITerm value)
        {
            return value == null ? null : TypedWirePropertyCopier.CreateWire<ITerm>(value);
        }

        private static IList<IDefaultAccountSetting> FromWire(IEnumerable<IDefaultAccountSetting> values)
        {
            // Returns null for a null list; otherwise one CreateWire copy per element in the same
            // order, so count and positions are kept.
            return values?.Select(value => TypedWirePropertyCopier.CreateWire<IDefaultAccountSetting>(value)).ToList();
        }

        private static IList<ICardLookup> FromWire(IEnumerable<ICardLookup> values)
        {
            return values?.Select(value => TypedWirePropertyCopier.CreateWire<ICardLookup>(value)).ToList();
        }

        private static IList<IBusinessRuleDescriptor> FromWire(IEnumerable<IBusinessRuleDescriptor> values)
        {
            return TypedWireBusinessRuleDescriptorAdapter.FromWire(values)?.ToList();
        }
    }
}
