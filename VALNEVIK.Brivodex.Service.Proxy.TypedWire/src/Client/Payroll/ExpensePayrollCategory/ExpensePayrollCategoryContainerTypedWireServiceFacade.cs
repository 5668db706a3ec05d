/*
 * Implements the expense payroll category container service over an
 * ExpensePayrollCategoryContainerClient. Only the by-id and new-container composite object calls
 * and both ProcessContainer forms are forwarded to the client. The other members throw
 * NotSupportedException. The public constructor builds the client from the company file through
 * ExpensePayrollCategoryContainerClientFactory. The internal constructor accepts a ready client.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.ExpensePayrollCategory
{
    /// <summary>Runtime object-container surface for expense payroll category TypedWire service.</summary>
    public sealed class ExpensePayrollCategoryContainerTypedWireServiceFacade : IExpensePayrollCategoryContainerService
    {
        /// <summary>
        /// Serves both Application and the explicit IService.CompanyFile member.
        /// </summary>
        private readonly ICompanyFile _companyFile;
        private readonly ExpensePayrollCategoryContainerClient _client;

        public ExpensePayrollCategoryContainerTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, ExpensePayrollCategoryContainerClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Takes a prebuilt client instead of creating one through the factory; both arguments are
        /// required and null throws ArgumentNullException.
        /// </summary>
        internal ExpensePayrollCategoryContainerTypedWireServiceFacade(
            ICompanyFile companyFile,
            ExpensePayrollCategoryContainerClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IApplication Application => _companyFile.Application;

        /// <summary>
        /// Explicit implementation, so CompanyFile is reachable only through an IService reference.
        /// </summary>
        ICompanyFile VALNEVIK.Brivodex.API.Services.Core.IService.CompanyFile => _companyFile;

        /// <summary>
        /// Both parameterless and versioned GetCompositeObject forms always throw; only the by-id
        /// and new-container composite calls are available.
        /// </summary>
        public ICompositeObject<IExpensePayrollCategoryContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> setVersions) =>
            throw new NotSupportedException(
                "GetCompositeObject is not available on the expense payroll category TypedWire contract.");

        public ICompositeObject<IExpensePayrollCategoryContainer> GetCompositeObject() =>
            throw new NotSupportedException(
                "GetCompositeObject is not available on the expense payroll category TypedWire contract.");

        public ICompositeObject<IExpensePayrollCategoryContainer> GetCompositeObjectById(
            IEnumerable<IObjectSetVersion> objectSetVersions,
            int id) =>
            _client.GetCompositeObjectById(objectSetVersions, id);

        public IExpensePayrollCategoryContainer GetContainerObjectById(int id) =>
            throw new NotSupportedException(
                "GetContainerObjectById is not available on the expense payroll category TypedWire contract.");

        public ICompositeObject<IExpensePayrollCategoryContainer> GetCompositeObjectNewContainer(
            IEnumerable<IObjectSetVersion> objectSetVersions) =>
            _client.GetCompositeObjectNewContainer(objectSetVersions);

        public IExpensePayrollCategoryContainer GetNewContainer() =>
            throw new NotSupportedException(
                "GetNewContainer is not available on the expense payroll category TypedWire contract.");

        /// <summary>
        /// The validation results and success flag are whatever the client returns for the
        /// container.
        /// </summary>
        public bool ProcessContainer(
            IExpensePayrollCategoryContainer container,
            out IEnumerable<IValidationResult> results) =>
            _client.ProcessContainer(container, out results);

        public void ProcessContainer(IExpensePayrollCategoryContainer container) =>
            _client.ProcessContainer(container);
    }
}
