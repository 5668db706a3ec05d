/*
 * Builds a PayRunClient for a company file. The service base address comes from the file's
 * Application, the service context from the file itself, and the configuration from the shared
 * ConfigurationHelper instance.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public static class PayRunClientFactory
    {
        public static PayRunClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException(nameof(companyFile));
            }

            // This check runs before CreateBaseAddress because the address is derived from the
            // Application, so a file without one throws here with a clear message.
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new PayRunClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
