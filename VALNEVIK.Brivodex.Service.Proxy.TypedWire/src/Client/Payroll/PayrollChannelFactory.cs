/*
 * Channel factory for the Payroll service. It hands the service name and a contract type to
 * TypedWireChannelFactory, and CreateBaseAddress computes the Payroll endpoint for a company file
 * through TypedWireCloudEndpoint.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll
{
    public class PayrollChannelFactory : TypedWireChannelFactory
    {
        /// <summary>
        /// Used both as the name passed to the base class and when building the base address, so
        /// both refer to the same service.
        /// </summary>
        public const string ServiceName = "Payroll";

        public PayrollChannelFactory(
            Uri webServicesBaseAddress,
            Type serviceContractType,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : base(
                webServicesBaseAddress,
                serviceContractType,
                ServiceName,
                serviceContext,
                configurationHelper)
        {
        }

        /// <summary>
        /// Defaults the contract to IPayrollService. The employment classification clients use the
        /// other constructor to name their own contract.
        /// </summary>
        public PayrollChannelFactory(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(
                webServicesBaseAddress,
                typeof(IPayrollService),
                serviceContext,
                configurationHelper)
        {
        }

        public static Uri CreateBaseAddress(IApplication application, ICompanyFile companyFile)
        {
            // Only companyFile is checked here; application is passed on to TypedWireCloudEndpoint
            // as given.
            if (companyFile == null)
            {
                throw new ArgumentNullException("companyFile");
            }

            return TypedWireCloudEndpoint.CreateBaseAddress(application, companyFile, ServiceName);
        }
    }
}
