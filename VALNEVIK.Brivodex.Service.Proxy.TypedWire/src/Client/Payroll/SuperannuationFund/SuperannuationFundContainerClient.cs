/*
 * Reads and saves a superannuation fund container over the remote
 * ISuperannuationFundContainerTypedWireService contract. Reads convert object-set versions to wire
 * form and call the service. The reply is rebuilt as a composite object from its envelope and
 * inner container, and a null reply stays null. Saves send the container in wire form, then hand
 * the reply to SuperannuationFundContainerContractAdapter.ApplyWire together with the caller's own
 * container instance. The companion factory builds a client from a company file.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund.Adapter;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationFund;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund
{
    public sealed class SuperannuationFundContainerClient
    {
        /// <summary>
        /// Supplies a channel for each call; this class keeps none between calls.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public SuperannuationFundContainerClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        public SuperannuationFundContainerClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(ISuperannuationFundContainerTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public ICompositeObject<ISuperannuationFundContainer> GetCompositeObjectById(
            IEnumerable<IObjectSetVersion> versions,
            int id,
            bool loadSuperProducts)
        {
            var wire = _channelFactory
                .CreateChannel<ISuperannuationFundContainerTypedWireService>()
                .GetCompositeObjectById(ObjectSetVersionContractAdapter.ToWire(versions), id, loadSuperProducts);

            // A null reply is passed through as null instead of reaching ApplyWire, which reads
            // wire.ObjectContainer.
            return wire == null ? null : ApplyWire(wire);
        }

        public ICompositeObject<ISuperannuationFundContainer> GetCompositeObjectNewContainer(
            IEnumerable<IObjectSetVersion> versions,
            bool loadSuperProducts)
        {
            var wire = _channelFactory
                .CreateChannel<ISuperannuationFundContainerTypedWireService>()
                .GetCompositeObjectNewContainer(ObjectSetVersionContractAdapter.ToWire(versions), loadSuperProducts);

            return wire == null ? null : ApplyWire(wire);
        }

        public bool ProcessContainer(
            ISuperannuationFundContainer container,
            out IEnumerable<IValidationResult> results)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            // Uses the validating operation, whose outcome carries a success flag, validation
            // results and an optional processed container.
            var outcome = _channelFactory
                .CreateChannel<ISuperannuationFundContainerTypedWireService>()
                .ProcessContainerWithValidation(SuperannuationFundContainerContractAdapter.ToWire(container));

            // Results are built before the success check, so the caller gets them on failure as
            // well; they are mapped against the container's SuperannuationFund.
            results = ValidationResultContractAdapter.ApplyWire(
                outcome.ValidationResults,
                container.SuperannuationFund);

            // The reply is applied only when both conditions hold. For example, Success true with
            // no ProcessedContainer returns true and applies nothing. Success false returns false
            // with results but no apply.
            if (outcome.Success && outcome.ProcessedContainer != null)
            {
                SuperannuationFundContainerContractAdapter.ApplyWire(container, outcome.ProcessedContainer);
            }

            return outcome.Success;
        }

        public void ProcessContainer(ISuperannuationFundContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            var wire = _channelFactory
                .CreateChannel<ISuperannuationFundContainerTypedWireService>()
                .ProcessContainer(SuperannuationFundContainerContractAdapter.ToWire(container));

            // A null reply is not applied, so the caller's container is left as it was passed in.
            if (wire != null)
            {
                SuperannuationFundContainerContractAdapter.ApplyWire(container, wire);
            }
        }

        /// <summary>
        /// Maps the inner container first, then wraps it with the envelope data from the same DTO
        /// through CompositeEnvelopeContractAdapter.
        /// </summary>
        private static ICompositeObject<ISuperannuationFundContainer> ApplyWire(
            SuperannuationFundContainerCompositeDto wire)
        {
            return CompositeEnvelopeContractAdapter.ApplyEnvelope<ISuperannuationFundContainer>(
                wire,
                SuperannuationFundContainerContractAdapter.ApplyWire(wire.ObjectContainer));
        }
    }

    public static class SuperannuationFundContainerClientFactory
    {
        /// <summary>
        /// Throws ArgumentNullException for a null file and InvalidOperationException for a file
        /// without an application.
        /// </summary>
        public static SuperannuationFundContainerClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException(nameof(companyFile));
            }

            // Rejected early because CreateBaseAddress takes the application as its first
            // argument.
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new SuperannuationFundContainerClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
