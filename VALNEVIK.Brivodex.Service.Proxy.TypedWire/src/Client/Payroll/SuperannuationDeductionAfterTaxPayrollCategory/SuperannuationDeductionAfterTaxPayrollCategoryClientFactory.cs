/*
 * Builds a ready after-tax deduction client from a company file. It first checks that the file and
 * its Application are present. It then derives the base address from both, takes a service context
 * from the file, and uses the shared ConfigurationHelper.Instance.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Utilities.Context;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationDeductionAfterTaxPayrollCategory
{
    public static class SuperannuationDeductionAfterTaxPayrollCategoryClientFactory
    {
        public static SuperannuationDeductionAfterTaxPayrollCategoryClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null) throw new ArgumentNullException("companyFile");
            // A missing Application is reported as a state error rather than a bad argument; the
            // Application is passed to CreateBaseAddress below.
            if (companyFile.Application == null) throw new InvalidOperationException("Company file application is required.");

            return new SuperannuationDeductionAfterTaxPayrollCategoryClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
