/*
 * Creates a ProcessEmployeePaymentsClient for a company file. The base address comes from its
 * Application, the service context from the file, and the configuration from the shared
 * ConfigurationHelper instance.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public static class ProcessEmployeePaymentsClientFactory
    {
        public static ProcessEmployeePaymentsClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException(nameof(companyFile));
            }

            // This guard comes first because CreateBaseAddress is given the Application, so a file
            // without one throws InvalidOperationException before any client is built.
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new ProcessEmployeePaymentsClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
