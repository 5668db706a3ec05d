/*
 * Binds the single touch payroll container client to the "Payroll" feature service. The channel
 * factory passes FeatureServiceName to the TypedWireChannelFactory base, and CreateBaseAddress
 * builds the endpoint address from TypedWireCloudEndpoint for the same name. The client factory
 * checks the company file and its Application, then constructs the client from that address, a
 * service context taken from the company file, and ConfigurationHelper.Instance.
 */
using System;
using System.ServiceModel;

using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Services.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SingleTouchPayroll
{
    public sealed class SingleTouchPayrollContainerTypedWireChannelFactory
        : TypedWireChannelFactory
    {
        /// <summary>
        /// One constant feeds both the channel base and CreateBaseAddress, so the channel and its
        /// address always name the same feature service.
        /// </summary>
        public const string FeatureServiceName = "Payroll";

        public SingleTouchPayrollContainerTypedWireChannelFactory(
            Uri webServicesBaseAddress,
            Type serviceContractType,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : base(
                webServicesBaseAddress,
                serviceContractType,
                FeatureServiceName,
                serviceContext,
                configurationHelper)
        {
        }

        /// <summary>
        /// Only companyFile is checked here; application is passed through unchecked.
        /// </summary>
        public static Uri CreateBaseAddress(IApplication application, ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException("companyFile");
            }

            return TypedWireCloudEndpoint.CreateBaseAddress(application, companyFile, FeatureServiceName);
        }
    }

    public static class SingleTouchPayrollContainerClientFactory
    {
        public static SingleTouchPayrollContainerClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException("companyFile");
            }

            // The application is checked here because it goes on to build the base address.
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new SingleTouchPayrollContainerClient(
                SingleTouchPayrollContainerTypedWireChannelFactory.CreateBaseAddress(
                    companyFile.Application,
                    companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
