/*
 * Implements the entitlement payroll category container service for one company file on top of
 * EntitlementPayrollCategoryContainerClient. Four members reach the client: composite-object
 * lookup by id, the new-container composite and both ProcessContainer overloads. The remaining
 * getters throw NotSupportedException. Application and the explicit CompanyFile both read from the
 * company file given at construction.
 */
using System;
using System.Collections.Generic;

using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EntitlementPayrollCategory
{
    public sealed class EntitlementPayrollCategoryContainerTypedWireServiceFacade :
        IEntitlementPayrollCategoryContainerService
    {
        private readonly ICompanyFile _companyFile;
        private readonly EntitlementPayrollCategoryContainerClient _client;

        /// <summary>
        /// The public constructor builds its client from the company file through the client
        /// factory; the internal one lets a prepared client be passed in.
        /// </summary>
        public EntitlementPayrollCategoryContainerTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, EntitlementPayrollCategoryContainerClientFactory.Create(companyFile))
        {
        }

        internal EntitlementPayrollCategoryContainerTypedWireServiceFacade(
            ICompanyFile companyFile,
            EntitlementPayrollCategoryContainerClient client)
        {
            // Both dependencies are checked eagerly, so forwarded calls never see a null client or
            // company file.
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IApplication Application => _companyFile.Application;

        ICompanyFile IService.CompanyFile => _companyFile;

        /// <summary>
        /// Only the id-based and new-container composite variants are forwarded; these version-only
        /// and parameterless forms throw.
        /// </summary>
        public ICompositeObject<IEntitlementPayrollCategoryContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> versions) => throw NotAvailable();

        public ICompositeObject<IEntitlementPayrollCategoryContainer> GetCompositeObject() => throw NotAvailable();

        public ICompositeObject<IEntitlementPayrollCategoryContainer> GetCompositeObjectById(
            IEnumerable<IObjectSetVersion> versions,
            int id) => _client.GetCompositeObjectById(versions, id);

        public IEntitlementPayrollCategoryContainer GetContainerObjectById(int id) => throw NotAvailable();

        public ICompositeObject<IEntitlementPayrollCategoryContainer> GetCompositeObjectNewContainer(
            IEnumerable<IObjectSetVersion> versions) => _client.GetCompositeObjectNewContainer(versions);

        public IEntitlementPayrollCategoryContainer GetNewContainer() => throw NotAvailable();

        public bool ProcessContainer(
            IEntitlementPayrollCategoryContainer container,
            out IEnumerable<IValidationResult> results) => _client.ProcessContainer(container, out results);

        public void ProcessContainer(IEntitlementPayrollCategoryContainer container) =>
            _client.ProcessContainer(container);

        /// <summary>
        /// Builds a new exception on each call, with one message shared by every unsupported
        /// member.
        /// </summary>
        private static NotSupportedException NotAvailable() =>
            new NotSupportedException(
                "The requested operation is not available on the entitlement payroll category TypedWire contract.");
    }
}
