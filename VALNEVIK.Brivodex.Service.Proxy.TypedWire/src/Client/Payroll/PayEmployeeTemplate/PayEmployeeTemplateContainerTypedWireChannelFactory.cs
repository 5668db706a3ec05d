/*
 * Channel factory for the pay employee template service that fixes the feature service name to the
 * Payroll constant. The same constant goes to the base class constructor and to the cloud endpoint
 * when a base address is built, so the channel and its address use one name.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayEmployeeTemplate
{
    /// <summary>
    /// TypedWire channel factory for the payroll pay employee template container service.
    /// </summary>
    public class PayEmployeeTemplateContainerTypedWireChannelFactory : TypedWireChannelFactory
    {
        /// <summary>
        /// Changing this value changes both the channel factory's service name and every base
        /// address built by CreateBaseAddress.
        /// </summary>
        public const string FeatureServiceName = "Payroll";

        public PayEmployeeTemplateContainerTypedWireChannelFactory(
            Uri webServicesBaseAddress,
            Type serviceContractType,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : base(webServicesBaseAddress, serviceContractType, FeatureServiceName, serviceContext, configurationHelper)
        {
        }

        public static Uri CreateBaseAddress(IApplication application, ICompanyFile companyFile)
        {
            // Only the company file is checked here; the application is passed on as given.
            if (companyFile == null)
            {
                throw new ArgumentNullException("companyFile");
            }

            return TypedWireCloudEndpoint.CreateBaseAddress(application, companyFile, FeatureServiceName);
        }
    }
}
