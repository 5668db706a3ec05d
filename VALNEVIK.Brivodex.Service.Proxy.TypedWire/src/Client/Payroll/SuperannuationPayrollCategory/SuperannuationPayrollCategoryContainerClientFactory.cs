/*
 * Builds a container client for a company file. The service base address comes from the file's
 * application and the file, the service context comes from the file, and the process-wide
 * ConfigurationHelper instance is used.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Utilities.Context;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory
{
    public static class SuperannuationPayrollCategoryContainerClientFactory
    {
        public static SuperannuationPayrollCategoryContainerClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException("companyFile");
            }

            // Application is checked before use because CreateBaseAddress needs it. A missing
            // Application raises InvalidOperationException rather than ArgumentNullException.
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new SuperannuationPayrollCategoryContainerClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
