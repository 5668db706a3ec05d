/*
 * Fetches the employment classification list container from the service as a composite object.
 * Both GetCompositeObject overloads take a channel from the factory. They call the service with or
 * without object set versions, which are converted first by ObjectSetVersionContractAdapter. The
 * returned DTO is turned back into the API composite by ApplyWire. A null DTO from the service is
 * returned as null instead of being converted.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EmploymentClassification.Adapter;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EmploymentClassification
{
    public sealed class EmploymentClassificationListContainerClient
    {
        private readonly IChannelFactory _channelFactory;

        public EmploymentClassificationListContainerClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Builds a PayrollChannelFactory bound to the list-container contract.
        /// </summary>
        public EmploymentClassificationListContainerClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(IEmploymentClassificationListContainerTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public ICompositeObject<IEmploymentClassificationListContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> setVersions)
        {
            var svc = _channelFactory.CreateChannel<IEmploymentClassificationListContainerTypedWireService>();
            // The set versions are converted to their wire form before the call.
            var wire = svc.GetCompositeObject(ObjectSetVersionContractAdapter.ToWire(setVersions));
            // A null response short-circuits to null, so ApplyWire never has to handle a null DTO.
            return wire == null ? null : ApplyWire(wire);
        }

        public ICompositeObject<IEmploymentClassificationListContainer> GetCompositeObject()
        {
            var svc = _channelFactory.CreateChannel<IEmploymentClassificationListContainerTypedWireService>();
            var wire = svc.GetCompositeObject();
            return wire == null ? null : ApplyWire(wire);
        }

        private static ICompositeObject<IEmploymentClassificationListContainer> ApplyWire(
            EmploymentClassificationListContainerCompositeDto wire)
        {
            // Two-step conversion. The inner ObjectContainer is adapted first by
            // EmploymentClassificationListContainerContractAdapter, then
            // CompositeEnvelopeContractAdapter combines that result with the envelope DTO itself.
            return CompositeEnvelopeContractAdapter.ApplyEnvelope(
                wire,
                EmploymentClassificationListContainerContractAdapter.ApplyWire(wire.ObjectContainer));
        }
    }
}
