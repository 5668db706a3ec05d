/*
 * Client for the payroll-launch typed-wire service with two calls: deleting a pay run by id and
 * GetIsStpPreviousBmsIdReady for a given auth token. Each call opens a new
 * IProcessPayrollLaunchTypedWireService channel and passes arguments and results through
 * unchanged.
 */
using System;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public sealed class ProcessPayrollLaunchClient
    {
        private readonly IChannelFactory _channelFactory;

        public ProcessPayrollLaunchClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Binds a new PayrollChannelFactory to the IProcessPayrollLaunchTypedWireService contract.
        /// </summary>
        public ProcessPayrollLaunchClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(IProcessPayrollLaunchTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public void DeletePayRun(int payRunId)
        {
            var channel = _channelFactory.CreateChannel<IProcessPayrollLaunchTypedWireService>();
            channel.DeletePayRun(payRunId);
        }

        /// <summary>
        /// The auth token is forwarded as given, with no null or empty check on the client side.
        /// </summary>
        public bool GetIsStpPreviousBmsIdReady(string authToken)
        {
            var channel = _channelFactory.CreateChannel<IProcessPayrollLaunchTypedWireService>();
            return channel.GetIsStpPreviousBmsIdReady(authToken);
        }
    }
}
