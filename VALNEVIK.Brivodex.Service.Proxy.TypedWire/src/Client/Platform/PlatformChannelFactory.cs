/*
 * Channel factory for the Platform service. It fixes the contract to IPlatformService and the
 * service name to Platform, and passes them with the base address, service context and
 * configuration to TypedWireChannelFactory.
 */
using System;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Platform;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Platform
{
    public sealed class PlatformChannelFactory : TypedWireChannelFactory
    {
        public const string ServiceName = "Platform";

        public PlatformChannelFactory(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : base(
                webServicesBaseAddress,
                typeof(IPlatformService),
                ServiceName,
                serviceContext,
                configurationHelper)
        {
        }
    }
}
