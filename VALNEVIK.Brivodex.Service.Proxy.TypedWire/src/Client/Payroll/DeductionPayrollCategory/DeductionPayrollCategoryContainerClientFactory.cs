/*
 * Builds a DeductionPayrollCategoryContainerClient for one company file in the same steps as the
 * entity client factory. A null file or a missing application is rejected. The service context
 * then comes from the file, the base address from the application and the file, and configuration
 * from the shared helper instance.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory
{
    /// <summary>
    /// Builds a <see cref="DeductionPayrollCategoryContainerClient"/> from a company file application.
    /// </summary>
    public static class DeductionPayrollCategoryContainerClientFactory
    {
        public static DeductionPayrollCategoryContainerClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException(nameof(companyFile));
            }
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            IServiceContext context = TypedWire.Client.Shared.TypedWireClientServiceContext.From(companyFile);
            return new DeductionPayrollCategoryContainerClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                context,
                ConfigurationHelper.Instance);
        }
    }
}
