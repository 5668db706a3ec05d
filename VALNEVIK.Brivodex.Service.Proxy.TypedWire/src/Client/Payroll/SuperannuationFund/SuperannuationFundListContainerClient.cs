/*
 * Fetches the superannuation fund list container from the remote
 * ISuperannuationFundListContainerTypedWireService contract. GetCompositeObject converts the
 * object-set versions to wire form and calls the service. It rebuilds the reply as a composite
 * object by mapping the inner container and wrapping it with the envelope from the same DTO. This
 * client has one operation, a read. SuperannuationFundListContainerClientFactory builds it from a
 * company file's base address and service context, plus the shared configuration helper.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationFund;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund.Adapter;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund
{
    public sealed class SuperannuationFundListContainerClient
    {
        /// <summary>
        /// Asked for a channel on each call; this class keeps none.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public SuperannuationFundListContainerClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Binds the payroll channel factory to the list-container contract type.
        /// </summary>
        public SuperannuationFundListContainerClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(ISuperannuationFundListContainerTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public ICompositeObject<ISuperannuationFundListContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> versions)
        {
            var wire = _channelFactory
                .CreateChannel<ISuperannuationFundListContainerTypedWireService>()
                .GetCompositeObject(ObjectSetVersionContractAdapter.ToWire(versions));

            // A null reply returns null without calling ApplyWire, which would read
            // wire.ObjectContainer.
            return wire == null ? null : ApplyWire(wire);
        }

        private static ICompositeObject<ISuperannuationFundListContainer> ApplyWire(
            SuperannuationFundListContainerCompositeDto wire)
        {
            return CompositeEnvelopeContractAdapter.ApplyEnvelope<ISuperannuationFundListContainer>(
                wire,
                SuperannuationFundListContainerContractAdapter.ApplyWire(wire.ObjectContainer));
        }
    }

    public static class SuperannuationFundListContainerClientFactory
    {
        /// <summary>
        /// Throws ArgumentNullException for a null file and InvalidOperationException for a file
        /// without an application.
        /// </summary>
        public static SuperannuationFundListContainerClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException(nameof(companyFile));
            }

            // A missing application is refused before CreateBaseAddress, which takes it as its
            // first argument.
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new SuperannuationFundListContainerClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
