/*
 * Calls a remote payroll service contract to get a new superannuation fund item by name and to
 * insert one, converting between entity and wire forms through SuperannuationFundClientAdapter.
 * The client holds only a channel factory. That factory is either injected or built from a base
 * address, a service context and configuration, bound to
 * IEasyAddSuperannuationFundTypedWireService. The static factory class derives those three values
 * from a company file, so callers can build a client from a company file alone.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationFund;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund.Adapter;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund
{
    public sealed class EasyAddSuperannuationFundClient
    {
        /// <summary>
        /// Source of the channel for each call; every method asks it for one, and this class keeps
        /// no channel between calls.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public EasyAddSuperannuationFundClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Binds a PayrollChannelFactory to the easy-add contract type, so CreateChannel below
        /// targets that service.
        /// </summary>
        public EasyAddSuperannuationFundClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(IEasyAddSuperannuationFundTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public ISuperannuationFund GetNewItem(string name)
        {
            var wire = _channelFactory
                .CreateChannel<IEasyAddSuperannuationFundTypedWireService>()
                .GetNewItem(name);

            return SuperannuationFundClientAdapter.FromWire(wire);
        }

        public ISuperannuationFund Insert(ISuperannuationFund entity)
        {
            // Checked here so a null entity fails locally, before the adapter or any remote call.
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            var wire = _channelFactory
                .CreateChannel<IEasyAddSuperannuationFundTypedWireService>()
                .Insert(SuperannuationFundClientAdapter.ToWire(entity));

            return SuperannuationFundClientAdapter.FromWire(wire);
        }
    }

    public static class EasyAddSuperannuationFundClientFactory
    {
        public static EasyAddSuperannuationFundClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException(nameof(companyFile));
            }

            // Application is passed to CreateBaseAddress, so a company file without one is
            // rejected up front with InvalidOperationException rather than ArgumentNullException.
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new EasyAddSuperannuationFundClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
