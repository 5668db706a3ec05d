/*
 * Connects payroll container operations to a remote typed-wire service, translating between domain
 * containers and wire DTOs in both directions. Each public method asks the channel factory for a
 * fresh channel, converts its arguments with the contract adapters, and converts the reply back,
 * passing a null reply through as null. The two processing methods send the caller's container and
 * then write the processed state back into that same instance, so the caller's reference reflects
 * the server's changes. Validation results are paired with business objects through a parallel
 * list of targets, and a static factory builds a client from a company file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.ESAPayroll.Adapter;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.ESAPayroll
{
    using Contract.Payroll.ESAPayroll;
    using ESAPayroll.Adapter;
    public sealed class ESAPayrollContainerClient
    {
        /// <summary>
        /// Set once in the constructor; every service call obtains its channel here, so the client
        /// holds no open connection between calls.
        /// </summary>
        private readonly IChannelFactory _channelFactory;
        public ESAPayrollContainerClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException("channelFactory");
        }

        /// <summary>
        /// Convenience path that binds a payroll channel factory to the typed-wire service contract
        /// type, then reuses the checking constructor.
        /// </summary>
        public ESAPayrollContainerClient(Uri webServicesBaseAddress, IServiceContext serviceContext, IConfigurationHelper configurationHelper) : this(new PayrollChannelFactory(webServicesBaseAddress, typeof(IESAPayrollContainerTypedWireService), serviceContext, configurationHelper))
        {
        }

        public ICompositeObject<IESAPayrollContainer> GetCompositeObject()
        {
            // A null wire result is returned as null instead of being handed to the adapters,
            // which would dereference it.
            var wire = _channelFactory.CreateChannel<IESAPayrollContainerTypedWireService>().GetCompositeObject();
            return wire == null ? null : ApplyWire(wire);
        }
        public ICompositeObject<IESAPayrollContainer> GetCompositeObject(IEnumerable<IObjectSetVersion> versions)
        {
            var wire = _channelFactory.CreateChannel<IESAPayrollContainerTypedWireService>().GetCompositeObject(ObjectSetVersionContractAdapter.ToWire(versions));
            return wire == null ? null : ApplyWire(wire);
        }
        public ICompositeObject<IESAPayrollContainer> GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> versions)
        {
            var wire = _channelFactory.CreateChannel<IESAPayrollContainerTypedWireService>().GetCompositeObjectNewContainer(ObjectSetVersionContractAdapter.ToWire(versions));
            return wire == null ? null : ApplyWire(wire);
        }
        public ICompositeObject<IESAPayrollContainer> GetCompositeObjectById(IEnumerable<IObjectSetVersion> versions, int id)
        {
            var wire = _channelFactory.CreateChannel<IESAPayrollContainerTypedWireService>().GetCompositeObjectById(ObjectSetVersionContractAdapter.ToWire(versions), id);
            return wire == null ? null : ApplyWire(wire);
        }
        public bool ProcessContainer(IESAPayrollContainer container, out IEnumerable<IValidationResult> results)
        {
            if (container == null) throw new ArgumentNullException("container");
            // The container is converted to its wire form before sending; the caller's object is
            // not touched until the reply has been examined.
            var outcome = _channelFactory.CreateChannel<IESAPayrollContainerTypedWireService>().ProcessContainerWithValidation(ESAPayrollContainerContractAdapter.ToWire(container));
            // Results are computed before the success check, so the caller receives validation
            // messages even when processing fails.
            results = ApplyValidationResults(outcome, container);
            // The state is copied back only on success with a returned container; otherwise the
            // caller's container keeps its pre-call values.
            if (outcome.Success && outcome.ProcessedContainer != null)
            {
                // The processed values are copied into the existing instance instead of replacing
                // it, because the caller still holds the original reference.
                CopyContainer(ESAPayrollContainerContractAdapter.ApplyWire(outcome.ProcessedContainer), container);
            }
            return outcome.Success;
        }

        public void ProcessContainer(IESAPayrollContainer container)
        {
            if (container == null) throw new ArgumentNullException("container");
            var processed = _channelFactory.CreateChannel<IESAPayrollContainerTypedWireService>().ProcessContainer(ESAPayrollContainerContractAdapter.ToWire(container));
            if (processed != null)
            {
                CopyContainer(ESAPayrollContainerContractAdapter.ApplyWire(processed), container);
            }
        }
        public bool DeleteEmployeeCard(int cardId)
        {
            return _channelFactory.CreateChannel<IESAPayrollContainerTypedWireService>().DeleteEmployeeCard(cardId);
        }

        private static ICompositeObject<IESAPayrollContainer> ApplyWire(ESAPayrollContainerCompositeDto wire)
        {
            // The envelope adapter wraps the converted container together with the rest of the
            // composite DTO, so the container is converted before the envelope is built.
            return CompositeEnvelopeContractAdapter.ApplyEnvelope<IESAPayrollContainer>(wire, ESAPayrollContainerContractAdapter.ApplyWire(wire.ObjectContainer));
        }

        private static IEnumerable<IValidationResult> ApplyValidationResults(ValidationOutcomeDto outcome, IESAPayrollContainer container)
        {
            if (outcome == null || outcome.ValidationResults == null)
                return Enumerable.Empty<IValidationResult>();
            // A missing target list is treated as empty, which sends every result to the
            // whole-container fallback.
            var targets = outcome.ValidationResultTargets ?? new ValidationResultTargetDto[0];
            return outcome.ValidationResults
                .Select((result, index) =>
                {
                    // Targets are matched by position in ValidationResults, null entries included. A
                    // missing target, or a list shorter than the results, falls back to the whole
                    // container.
                    if (result != null)
                        result.BusinessObject = ResolveValidationBusinessObject(index < targets.Length ? targets[index] : null, container);
                    return result;
                })
                .Where(result => result != null)
                .ToList();
        }

        /// <summary>
        /// Each kind picks a part of the container and falls back to the container itself when that
        /// part is absent. For example, a DefaultAccountSetting target takes the first non-null
        /// setting whose SettingType equals the target's; with no match, or a null list, the
        /// container is returned.
        /// </summary>
        private static object ResolveValidationBusinessObject(ValidationResultTargetDto target, IESAPayrollContainer container)
        {
            if (target == null)
                return container;
            switch (target.Kind)
            {
                case ValidationResultTargetKind.CompanyPreferences:
                    return container.CompanyPreferences ?? (object)container;
                case ValidationResultTargetKind.PayrollSettings:
                    return container.PayrollSettings ?? (object)container;
                case ValidationResultTargetKind.DefaultAccountSetting:
                    var setting = container.DefaultAccountSetting?.FirstOrDefault(item => item != null && item.SettingType == target.SettingType);
                    return setting ?? (object)container;
                default:
                    return container;
            }
        }

        /// <summary>
        /// Assigns exactly these nine properties from source to target; any other property on
        /// target keeps its value.
        /// </summary>
        private static void CopyContainer(IESAPayrollContainer source, IESAPayrollContainer target)
        {
            target.HavePayrollSetting = source.HavePayrollSetting;
            target.IsPayrollLoaded = source.IsPayrollLoaded;
            target.TaxTableRevisionDate = source.TaxTableRevisionDate;
            target.PayrollSettings = source.PayrollSettings;
            target.DefaultAccountSetting = source.DefaultAccountSetting;
            target.AllEmployeeLookups = source.AllEmployeeLookups;
            target.CompanyPreferences = source.CompanyPreferences;
            target.CompanyPreferenceRules = source.CompanyPreferenceRules;
            target.DefaultAccountsRules = source.DefaultAccountsRules;
        }
    }

    public static class ESAPayrollContainerClientFactory
    {
        public static ESAPayrollContainerClient Create(ICompanyFile companyFile)
        {
            // Both checks run before the base address is built, because CreateBaseAddress takes
            // the application and the company file.
            if (companyFile == null) throw new ArgumentNullException("companyFile");
            if (companyFile.Application == null) throw new InvalidOperationException("Company file application is required.");
            return new ESAPayrollContainerClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                VALNEVIK.Brivodex.Utilities.Context.ConfigurationHelper.Instance);
        }
    }
}
