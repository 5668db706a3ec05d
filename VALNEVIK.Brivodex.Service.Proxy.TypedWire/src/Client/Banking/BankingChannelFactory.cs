/*
 * Ties the Banking contract interface and name to the shared typed wire channel factory. The other
 * three constructor arguments go to the base as given, and nothing else is added.
 */
using System;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Banking;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Banking
{
    /// <summary>
    /// Channel factory for the Brivodex Banking typed wire service.
    /// </summary>
    public sealed class BankingChannelFactory : TypedWireChannelFactory
    {
        /// <summary>
        /// The same string is passed to the base constructor, so code outside can match against it.
        /// </summary>
        public const string ServiceName = "Banking";

        public BankingChannelFactory(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : base(
                webServicesBaseAddress,
                typeof(IBankingService),
                ServiceName,
                serviceContext,
                configurationHelper)
        {
        }
    }
}
