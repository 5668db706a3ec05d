/*
 * Supplies the Accounting service's contract type and name to the shared typed wire channel
 * factory. The constructor passes on its base address, service context and configuration helper
 * unchanged, and the class adds no other behaviour.
 */
using System;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Accounting;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Accounting
{
    /// <summary>
    /// Channel factory for the Brivodex Accounting typed wire service.
    /// </summary>
    public sealed class AccountingChannelFactory : TypedWireChannelFactory
    {
        /// <summary>
        /// Public so that other code can use the same name this factory hands to its base.
        /// </summary>
        public const string ServiceName = "Accounting";

        public AccountingChannelFactory(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : base(
                webServicesBaseAddress,
                typeof(IAccountingService),
                ServiceName,
                serviceContext,
                configurationHelper)
        {
        }
    }
}
