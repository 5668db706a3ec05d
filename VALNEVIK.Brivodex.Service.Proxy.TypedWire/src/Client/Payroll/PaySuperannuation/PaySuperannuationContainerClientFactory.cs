/*
 * Builds a client for a company file. It checks that the file and its Application are present,
 * derives the base address from both through PayrollChannelFactory, and pairs that address with a
 * service context taken from the file and the shared ConfigurationHelper instance.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Utilities.Context;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PaySuperannuation
{
    /// <summary>
    /// Builds a <see cref="PaySuperannuationContainerClient"/> from an <see cref="ICompanyFile"/>.
    /// </summary>
    public static class PaySuperannuationContainerClientFactory
    {
        public static PaySuperannuationContainerClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null) throw new ArgumentNullException("companyFile");
            // Checked before CreateBaseAddress, so a missing application fails with this message
            // before any address is built.
            if (companyFile.Application == null) throw new InvalidOperationException("Company file application is required.");

            var baseAddress = PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile);
            return new PaySuperannuationContainerClient(baseAddress, TypedWireClientServiceContext.From(companyFile), ConfigurationHelper.Instance);
        }
    }
}
