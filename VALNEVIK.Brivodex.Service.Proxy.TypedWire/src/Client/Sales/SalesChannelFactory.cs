/*
 * Channel factory for the Sales service. It fixes the contract to ISalesService and the service
 * name to Sales, and passes them with the base address, service context and configuration to
 * TypedWireChannelFactory.
 */
using System;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Sales;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Sales
{
    public sealed class SalesChannelFactory : TypedWireChannelFactory
    {
        public const string ServiceName = "Sales";

        public SalesChannelFactory(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : base(
                webServicesBaseAddress,
                typeof(ISalesService),
                ServiceName,
                serviceContext,
                configurationHelper)
        {
        }
    }
}
