/*
 * Builds an EmploymentClassificationListContainerClient from a company file. It passes the Payroll
 * base address, the company file's service context and the shared ConfigurationHelper instance to
 * the client's URI constructor.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Utilities.Context;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EmploymentClassification
{
    public static class EmploymentClassificationListContainerClientFactory
    {
        public static EmploymentClassificationListContainerClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException(nameof(companyFile));
            }

            // The application feeds CreateBaseAddress, so it is checked up front and a missing one
            // throws InvalidOperationException.
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new EmploymentClassificationListContainerClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
