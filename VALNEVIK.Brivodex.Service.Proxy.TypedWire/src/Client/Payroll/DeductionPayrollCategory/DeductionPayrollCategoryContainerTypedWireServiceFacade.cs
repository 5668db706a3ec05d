/*
 * Adapts the container service interface onto DeductionPayrollCategoryContainerClient. Supported
 * calls pass their arguments through unchanged and return the client's result, with no caching or
 * extra checks here. The company file serves only Application and the explicit
 * IService.CompanyFile.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory
{
    /// <summary>
    /// Remote container service facade. Composite reads by id, new-container composite reads and container processing are supported;
    /// the remaining members of <see cref="IDeductionPayrollCategoryContainerService"/> throw <see cref="NotSupportedException"/>.
    /// </summary>
    public sealed class DeductionPayrollCategoryContainerTypedWireServiceFacade : IDeductionPayrollCategoryContainerService
    {
        private readonly ICompanyFile _companyFile;
        private readonly DeductionPayrollCategoryContainerClient _client;

        /// <summary>
        /// The client is built from the company file before the internal constructor's null check
        /// runs, so a null file is reported by the factory's ArgumentNullException.
        /// </summary>
        public DeductionPayrollCategoryContainerTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, DeductionPayrollCategoryContainerClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Takes a ready client, so code inside the assembly can supply its own; neither argument
        /// may be null.
        /// </summary>
        internal DeductionPayrollCategoryContainerTypedWireServiceFacade(
            ICompanyFile companyFile,
            DeductionPayrollCategoryContainerClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <summary>
        /// Read through the stored company file on each access, so it follows the file's current
        /// application.
        /// </summary>
        public IApplication Application => _companyFile.Application;

        ICompanyFile IService.CompanyFile => _companyFile;

        /// <summary>
        /// Neither GetCompositeObject overload has a counterpart on the client, so both throw
        /// whatever the arguments are.
        /// </summary>
        public ICompositeObject<IDeductionPayrollCategoryContainer> GetCompositeObject(IEnumerable<IObjectSetVersion> setVersions)
        {
            throw new NotSupportedException("GetCompositeObject is not available on the deduction payroll category TypedWire contract.");
        }

        public ICompositeObject<IDeductionPayrollCategoryContainer> GetCompositeObject()
        {
            throw new NotSupportedException("GetCompositeObject is not available on the deduction payroll category TypedWire contract.");
        }

        public ICompositeObject<IDeductionPayrollCategoryContainer> GetCompositeObjectById(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            return _client.GetCompositeObjectById(objectSetVersions, id);
        }

        public IDeductionPayrollCategoryContainer GetContainerObjectById(int id)
        {
            throw new NotSupportedException("GetContainerObjectById is not available on the deduction payroll category TypedWire contract.");
        }

        public ICompositeObject<IDeductionPayrollCategoryContainer> GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            return _client.GetCompositeObjectNewContainer(objectSetVersions);
        }

        public IDeductionPayrollCategoryContainer GetNewContainer()
        {
            throw new NotSupportedException("GetNewContainer is not available on the deduction payroll category TypedWire contract.");
        }

        /// <summary>
        /// Both the out results and the in-place update of the container come from the client's
        /// ProcessContainer.
        /// </summary>
        public bool ProcessContainer(IDeductionPayrollCategoryContainer container, out IEnumerable<IValidationResult> results)
        {
            return _client.ProcessContainer(container, out results);
        }

        public void ProcessContainer(IDeductionPayrollCategoryContainer container)
        {
            _client.ProcessContainer(container);
        }
    }
}
