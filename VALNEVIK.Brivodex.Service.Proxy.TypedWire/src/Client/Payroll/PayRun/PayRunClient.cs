/*
 * Wraps the pay-run typed-wire service in two calls: fetching a pay run by id, with the reply
 * converted through PayRunClientAdapter.FromWire, and deleting a pay run by id. Each call gets a
 * new IPayRunTypedWireService channel from the held factory, so the class keeps no per-call state.
 */
using System;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public sealed class PayRunClient
    {
        private readonly IChannelFactory _channelFactory;

        public PayRunClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Builds a PayrollChannelFactory bound to the IPayRunTypedWireService contract from the
        /// base address, service context and configuration, then passes it to the channel-factory
        /// constructor.
        /// </summary>
        public PayRunClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(IPayRunTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public IPayRun GetItemById(int id)
        {
            var channel = _channelFactory.CreateChannel<IPayRunTypedWireService>();
            return PayRunClientAdapter.FromWire(channel.GetItemById(id));
        }

        public void DeleteItem(int itemToDelete)
        {
            var channel = _channelFactory.CreateChannel<IPayRunTypedWireService>();
            channel.DeleteItem(itemToDelete);
        }
    }
}
