/*
 * Binds the Inventory contract interface and name to the shared typed wire channel factory. The
 * caller's base address, context and configuration helper pass straight to the base, and the class
 * has no other members.
 */
using System;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Inventory;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Inventory
{
    /// <summary>
    /// Channel factory for the Brivodex Inventory typed wire service.
    /// </summary>
    public sealed class InventoryChannelFactory : TypedWireChannelFactory
    {
        /// <summary>
        /// Public constant that doubles as the name handed to the base constructor.
        /// </summary>
        public const string ServiceName = "Inventory";

        public InventoryChannelFactory(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : base(
                webServicesBaseAddress,
                typeof(IInventoryService),
                ServiceName,
                serviceContext,
                configurationHelper)
        {
        }
    }
}
