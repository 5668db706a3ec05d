/*
 * Channel factory for the TimeBilling service. It fixes the contract to ITimeBillingService and
 * the service name to TimeBilling, and passes them with the base address, service context and
 * configuration to TypedWireChannelFactory.
 */
using System;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.TimeBilling;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.TimeBilling
{
    public sealed class TimeBillingChannelFactory : TypedWireChannelFactory
    {
        public const string ServiceName = "TimeBilling";

        public TimeBillingChannelFactory(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : base(
                webServicesBaseAddress,
                typeof(ITimeBillingService),
                ServiceName,
                serviceContext,
                configurationHelper)
        {
        }
    }
}
