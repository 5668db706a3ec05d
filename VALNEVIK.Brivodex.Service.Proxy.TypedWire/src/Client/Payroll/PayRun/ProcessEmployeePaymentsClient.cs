/*
 * Client for the process-employee-payments typed-wire service. It processes payments, sends all
 * pay events, lists unsent pay events and validates pay-run data, opening a new
 * IProcessEmployeePaymentsTypedWireService channel on each call. The process and validation calls
 * convert both the request and the reply through ProcessEmployeePaymentsClientAdapter. The
 * send-all call converts only its request, and the unsent-events call returns the service result
 * directly.
 */
using System;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public sealed class ProcessEmployeePaymentsClient
    {
        private readonly IChannelFactory _channelFactory;

        public ProcessEmployeePaymentsClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Binds a new PayrollChannelFactory to the IProcessEmployeePaymentsTypedWireService
        /// contract and delegates to the channel-factory constructor.
        /// </summary>
        public ProcessEmployeePaymentsClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(IProcessEmployeePaymentsTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public IProcessEmployeePaymentsContainerResult ProcessEmployeePayments(
            IProcessEmployeePaymentsContainer container)
        {
            var channel = _channelFactory.CreateChannel<IProcessEmployeePaymentsTypedWireService>();
            return ProcessEmployeePaymentsClientAdapter.FromWire(
                channel.ProcessEmployeePayments(
                    ProcessEmployeePaymentsClientAdapter.ToWire(container)));
        }

        public ISendAllPayEventsContainerResult ProcessSendAllPayEvents(
            ISendAllPayEventsContainer container)
        {
            var channel = _channelFactory.CreateChannel<IProcessEmployeePaymentsTypedWireService>();
            // The reply does not pass through the adapter, so the caller gets the result object
            // exactly as the channel returns it.
            return channel.ProcessSendAllPayEvents(
                ProcessEmployeePaymentsClientAdapter.ToWire(container));
        }

        public IEmployeePayEvent[] GetUnsentPayEvents()
        {
            var channel = _channelFactory.CreateChannel<IProcessEmployeePaymentsTypedWireService>();
            return channel.GetUnsentPayEvents();
        }

        /// <summary>
        /// Sends the same container shape as ProcessEmployeePayments but gets back a validation
        /// result, which FromWire rebuilds along with its nested error groups.
        /// </summary>
        public ISingleTouchPayrollDataValidationResult ProcessPayRunDataValidation(
            IProcessEmployeePaymentsContainer container)
        {
            var channel = _channelFactory.CreateChannel<IProcessEmployeePaymentsTypedWireService>();
            return ProcessEmployeePaymentsClientAdapter.FromWire(
                channel.ProcessPayRunDataValidation(
                    ProcessEmployeePaymentsClientAdapter.ToWire(container)));
        }
    }
}
