/*
 * Calls the remote Single Touch Payroll container service for three operations: reading the
 * composite object for given set versions, getting validation results for a container, and
 * updating the company's STP registration flag. Each call takes a new channel from the held
 * factory. Containers are converted through SingleTouchPayrollContainerContractAdapter in both
 * directions, and the read wraps the converted container in the reply's envelope.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SingleTouchPayroll.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SingleTouchPayroll;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SingleTouchPayroll
{
    /// <summary>
    /// TypedWire client for the Single Touch Payroll container service.
    /// </summary>
    public sealed class SingleTouchPayrollContainerClient
    {
        /// <summary>
        /// The only state; it is set once by a constructor and is never null after it.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public SingleTouchPayrollContainerClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException("channelFactory");
        }

        /// <summary>
        /// The contract type given here matches the service interface that every method requests
        /// from CreateChannel.
        /// </summary>
        public SingleTouchPayrollContainerClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new SingleTouchPayrollContainerTypedWireChannelFactory(
                webServicesBaseAddress,
                typeof(ISingleTouchPayrollContainerTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public ICompositeObject<ISingleTouchPayrollContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> setVersions)
        {
            var wire = _channelFactory
                .CreateChannel<ISingleTouchPayrollContainerTypedWireService>()
                .GetCompositeObject(ObjectSetVersionContractAdapter.ToWire(setVersions));

            // A null reply gives null. Otherwise FromWire runs first, and it throws when the
            // reply's ObjectContainer is null.
            if (wire != null)
            {
                return CompositeEnvelopeContractAdapter.ApplyEnvelope<ISingleTouchPayrollContainer>(
                    wire,
                    SingleTouchPayrollContainerContractAdapter.FromWire(wire.ObjectContainer));
            }

            return null;
        }

        public IEnumerable<IValidationResult> GetValidationResults(ISingleTouchPayrollContainer container)
        {
            // Rejected before a channel is created. The service's results are returned as they
            // come, with no mapping against the container.
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            return _channelFactory.CreateChannel<ISingleTouchPayrollContainerTypedWireService>()
                .GetValidationResults(SingleTouchPayrollContainerContractAdapter.ToWire(container));
        }

        /// <summary>
        /// The flag goes straight to the service; no local state changes.
        /// </summary>
        public void UpdateIsStpRegisteredCompanyPropertyService(bool isStpRegistered)
        {
            _channelFactory.CreateChannel<ISingleTouchPayrollContainerTypedWireService>()
                .UpdateIsStpRegisteredCompanyPropertyService(isStpRegistered);
        }
    }
}
