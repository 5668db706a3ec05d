/*
 * Builds an entitlement category client for a company file. It derives the payroll service base
 * address from the file's application, takes the service context from the file itself, and uses
 * the shared configuration instance. A null file throws ArgumentNullException, and a file with no
 * application throws InvalidOperationException before anything is built.
 */
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EntitlementPayrollCategory
{
    using System;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.Utilities.Context;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

    public static class EntitlementPayrollCategoryClientFactory
    {
        public static EntitlementPayrollCategoryClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null) throw new ArgumentNullException(nameof(companyFile));
            if (companyFile.Application == null) throw new InvalidOperationException("Company file application is required.");
            return new EntitlementPayrollCategoryClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile), ConfigurationHelper.Instance);
        }
    }
}
