/*
 * Builds a pay employee template client from a company file. It checks the file and its
 * application, derives the service base address from both, and passes that address, a service
 * context taken from the file and the shared configuration helper to the client's address-based
 * constructor.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayEmployeeTemplate.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayEmployeeTemplate;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayEmployeeTemplate
{
    /// <summary>
    /// Builds a TypedWire client for a company file.
    /// </summary>
    public static class PayEmployeeTemplateContainerClientFactory
    {
        public static PayEmployeeTemplateContainerClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException("companyFile");
            }

            // The base address needs the application, so a file without one fails here with
            // InvalidOperationException; a null file fails earlier with ArgumentNullException.
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            var baseAddress = PayEmployeeTemplateContainerTypedWireChannelFactory.CreateBaseAddress(
                companyFile.Application,
                companyFile);

            return new PayEmployeeTemplateContainerClient(
                baseAddress,
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
