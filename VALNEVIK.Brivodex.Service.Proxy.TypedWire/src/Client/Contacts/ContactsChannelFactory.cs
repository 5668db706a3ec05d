/*
 * Gives the shared typed wire channel factory the Contacts contract type and service name. The
 * caller's base address, service context and configuration helper are forwarded untouched, with no
 * further logic.
 */
using System;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Contacts;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Contacts
{
    /// <summary>
    /// Channel factory for the Brivodex Contacts typed wire service.
    /// </summary>
    public sealed class ContactsChannelFactory : TypedWireChannelFactory
    {
        /// <summary>
        /// Exposed publicly and also used as the name argument to the base constructor.
        /// </summary>
        public const string ServiceName = "Contacts";

        public ContactsChannelFactory(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : base(
                webServicesBaseAddress,
                typeof(IContactsService),
                ServiceName,
                serviceContext,
                configurationHelper)
        {
        }
    }
}
