/*
 * Builds a SuperannuationExpensePayrollCategoryClient for a company file. It checks the file and
 * its Application first, then derives the client's base address and service context from them and
 * passes the shared ConfigurationHelper instance.
 */
using System;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationExpensePayrollCategory
{
    public static class SuperannuationExpensePayrollCategoryClientFactory
    {
        public static SuperannuationExpensePayrollCategoryClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException("companyFile");
            }

            // This is checked before anything is built because CreateBaseAddress receives
            // Application, so a file without one is stopped here with a clear message.
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new SuperannuationExpensePayrollCategoryClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
