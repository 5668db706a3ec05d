/*
 * Channel factory for the Purchases service. It fixes the contract to IPurchasesService and the
 * service name to Purchases, and passes them with the base address, service context and
 * configuration to TypedWireChannelFactory.
 */
using System;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Purchases;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Purchases
{
    public sealed class PurchasesChannelFactory : TypedWireChannelFactory
    {
        public const string ServiceName = "Purchases";

        public PurchasesChannelFactory(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : base(
                webServicesBaseAddress,
                typeof(IPurchasesService),
                ServiceName,
                serviceContext,
                configurationHelper)
        {
        }
    }
}
