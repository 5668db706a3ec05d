/*
 * Creates a ProcessPayrollLaunchClient for a company file from an Application-based address, the
 * file's service context and the shared ConfigurationHelper instance.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public static class ProcessPayrollLaunchClientFactory
    {
        public static ProcessPayrollLaunchClient Create(ICompanyFile companyFile)
        {
            // Both guards run before any client work: a null file throws ArgumentNullException,
            // and a file with no Application throws InvalidOperationException.
            if (companyFile == null)
            {
                throw new ArgumentNullException(nameof(companyFile));
            }

            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new ProcessPayrollLaunchClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
