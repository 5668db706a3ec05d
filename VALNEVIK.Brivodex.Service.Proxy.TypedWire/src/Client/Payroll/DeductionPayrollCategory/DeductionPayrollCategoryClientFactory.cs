/*
 * Builds a DeductionPayrollCategoryClient for one company file. It rejects a null file or a file
 * without an application, then takes the service context from the file, the base address from the
 * application and the file, and configuration from the shared helper instance.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory
{
    /// <summary>
    /// Builds a <see cref="DeductionPayrollCategoryClient"/> from a company file application.
    /// </summary>
    public static class DeductionPayrollCategoryClientFactory
    {
        public static DeductionPayrollCategoryClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException(nameof(companyFile));
            }
            // This check must come before CreateBaseAddress, which receives the application.
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            IServiceContext context = TypedWire.Client.Shared.TypedWireClientServiceContext.From(companyFile);
            return new DeductionPayrollCategoryClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                context,
                ConfigurationHelper.Instance);
        }
    }
}
