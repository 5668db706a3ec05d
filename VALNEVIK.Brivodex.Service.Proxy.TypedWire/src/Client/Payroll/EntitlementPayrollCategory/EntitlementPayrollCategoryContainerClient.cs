/*
 * Typed client for entitlement payroll category containers that loads composite objects and sends
 * containers for processing, using a channel requested from the shared factory on each call.
 * Object-set versions are converted to their wire form on the way out, and returned containers
 * become local ones through the container contract adapter. Both processing methods write the
 * service's processed container back onto the caller's container instead of returning a new one.
 */
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EntitlementPayrollCategory
{
    using System;
    using System.Collections.Generic;
    using VALNEVIK.Brivodex.ApplicationServices.Container.API;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EntitlementPayrollCategory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EntitlementPayrollCategory.Adapter;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
    using VALNEVIK.Brivodex.ServiceModel.Proxy;
    using VALNEVIK.Brivodex.Utilities.Context;
    using VALNEVIK.Brivodex.Utilities.ServiceContext;

    public sealed class EntitlementPayrollCategoryContainerClient
    {
        private readonly IChannelFactory _channelFactory;

        public EntitlementPayrollCategoryContainerClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Binds a payroll channel factory to the container service contract and delegates to the
        /// first constructor.
        /// </summary>
        public EntitlementPayrollCategoryContainerClient(Uri webServicesBaseAddress, IServiceContext serviceContext, IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(webServicesBaseAddress, typeof(IEntitlementPayrollCategoryContainerTypedWireService), serviceContext, configurationHelper))
        {
        }

        public ICompositeObject<IEntitlementPayrollCategoryContainer> GetCompositeObjectById(IEnumerable<IObjectSetVersion> versions, int id)
        {
            var wire = _channelFactory.CreateChannel<IEntitlementPayrollCategoryContainerTypedWireService>()
                .GetCompositeObjectById(ObjectSetVersionContractAdapter.ToWire(versions), id);
            // A null reply comes back as null. Otherwise the container inside the reply is
            // converted and wrapped with the envelope data.
            return wire == null ? null : ApplyWire(wire);
        }

        public ICompositeObject<IEntitlementPayrollCategoryContainer> GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> versions)
        {
            var wire = _channelFactory.CreateChannel<IEntitlementPayrollCategoryContainerTypedWireService>()
                .GetCompositeObjectNewContainer(ObjectSetVersionContractAdapter.ToWire(versions));
            return wire == null ? null : ApplyWire(wire);
        }

        public bool ProcessContainer(IEntitlementPayrollCategoryContainer container, out IEnumerable<IValidationResult> results)
        {
            if (container == null) throw new ArgumentNullException(nameof(container));
            var wire = EntitlementPayrollCategoryContainerContractAdapter.ToWire(container);
            var response = _channelFactory.CreateChannel<IEntitlementPayrollCategoryContainerTypedWireService>().ProcessContainerWithValidation(wire);
            // Results are attached to the container's payroll category and are set before the
            // success check, so the out value is filled on both outcomes.
            results = TypedWire.Client.Shared.ValidationResultContractAdapter.ApplyWire(response.ValidationResults, container.PayrollCategory);
            // The caller's container changes only when the service reports success and also sends
            // back the processed container. On failure it keeps the values the caller sent.
            if (response.Success && response.ProcessedContainer != null)
                EntitlementPayrollCategoryContainerContractAdapter.ApplyWire(container, response.ProcessedContainer);
            return response.Success;
        }

        public void ProcessContainer(IEntitlementPayrollCategoryContainer container)
        {
            if (container == null) throw new ArgumentNullException(nameof(container));
            var returned = _channelFactory.CreateChannel<IEntitlementPayrollCategoryContainerTypedWireService>()
                .ProcessContainer(EntitlementPayrollCategoryContainerContractAdapter.ToWire(container));
            // A null reply leaves the caller's container as it was.
            if (returned != null) EntitlementPayrollCategoryContainerContractAdapter.ApplyWire(container, returned);
        }

        private static ICompositeObject<IEntitlementPayrollCategoryContainer> ApplyWire(
            EntitlementPayrollCategoryContainerCompositeDto wire)
        {
            // The object container is converted first, and the envelope adapter then combines it
            // with the reply's other composite data.
            return CompositeEnvelopeContractAdapter.ApplyEnvelope(
                wire,
                EntitlementPayrollCategoryContainerContractAdapter.ApplyWire(wire.ObjectContainer));
        }
    }
}
