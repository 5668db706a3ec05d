/*
 * Exposes the container client through the general container-service interfaces, keyed to one
 * company file. The six typed Get methods and both ProcessContainer overloads forward unchanged to
 * the client. The generic container-service members all throw NotSupportedException through
 * NotOnWire. Application and CompanyFile are read from the stored company file.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory
{
    /// <summary>
    /// <see cref="ISuperannuationPayrollCategoryContainerService"/> implementation on the TypedWire route.
    /// </summary>
    public sealed class SuperannuationPayrollCategoryContainerTypedWireServiceFacade : ISuperannuationPayrollCategoryContainerService, IObjectContainerBusinessService<ISuperannuationPayrollCategoryContainer>, IObjectContainerProcessService<ISuperannuationPayrollCategoryContainer>, IObjectContainerService<ISuperannuationPayrollCategoryContainer>, IService, IServiceBase
    {
        /// <summary>
        /// Both fields are fixed at construction and never null afterwards.
        /// </summary>
        private readonly ICompanyFile _companyFile;
        private readonly SuperannuationPayrollCategoryContainerClient _client;

        /// <summary>
        /// The factory runs in the constructor initializer, before the body of the chained
        /// constructor. A null companyFile therefore fails in the factory's own
        /// ArgumentNullException, and a file without Application fails with
        /// InvalidOperationException.
        /// </summary>
        public SuperannuationPayrollCategoryContainerTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, SuperannuationPayrollCategoryContainerClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Accepts a prebuilt client instead of going through the factory. Both arguments are
        /// null-checked.
        /// </summary>
        internal SuperannuationPayrollCategoryContainerTypedWireServiceFacade(ICompanyFile companyFile, SuperannuationPayrollCategoryContainerClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException("companyFile");
            _client = client ?? throw new ArgumentNullException("client");
        }

        /// <summary>
        /// Read from the company file on each access, not cached, so it reflects the file's current
        /// Application.
        /// </summary>
        public IApplication Application
        {
            get { return _companyFile.Application; }
        }

        /// <summary>
        /// Explicit interface implementation, so CompanyFile is reachable only through an IService
        /// reference.
        /// </summary>
        ICompanyFile IService.CompanyFile
        {
            get { return _companyFile; }
        }

        /// <summary>
        /// Pass-through. A null result from the client, meaning the service sent no DTO, reaches
        /// the caller as null.
        /// </summary>
        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetNewSuperannuationExpenseServiceContainerObject(IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            return _client.GetNewSuperannuationExpenseServiceContainerObject(objectSetVersions);
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetNewSuperannuationDeductionAfterTaxServiceContainerObject(IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            return _client.GetNewSuperannuationDeductionAfterTaxServiceContainerObject(objectSetVersions);
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetNewSuperannuationDeductionBeforeTaxServiceContainerObject(IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            return _client.GetNewSuperannuationDeductionBeforeTaxServiceContainerObject(objectSetVersions);
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetByIdSuperannuationExpenseServiceContainerObject(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            return _client.GetByIdSuperannuationExpenseServiceContainerObject(objectSetVersions, id);
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetByIdSuperannuationDeductionAfterTaxServiceContainerObject(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            return _client.GetByIdSuperannuationDeductionAfterTaxServiceContainerObject(objectSetVersions, id);
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetByIdSuperannuationDeductionBeforeTaxServiceContainerObject(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            return _client.GetByIdSuperannuationDeductionBeforeTaxServiceContainerObject(objectSetVersions, id);
        }

        /// <summary>
        /// This and the other generic members up to GetNewContainer have no typed-wire counterpart.
        /// Callers must use the typed Get methods, since every one of these throws.
        /// </summary>
        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetCompositeObject(IEnumerable<IObjectSetVersion> setVersions)
        {
            throw NotOnWire("GetCompositeObject");
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetCompositeObject()
        {
            throw NotOnWire("GetCompositeObject");
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetCompositeObjectById(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            throw NotOnWire("GetCompositeObjectById");
        }

        public ISuperannuationPayrollCategoryContainer GetContainerObjectById(int id)
        {
            throw NotOnWire("GetContainerObjectById");
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            throw NotOnWire("GetCompositeObjectNewContainer");
        }

        public ISuperannuationPayrollCategoryContainer GetNewContainer()
        {
            throw NotOnWire("GetNewContainer");
        }

        /// <summary>
        /// A null container throws ArgumentNullException from the client. The out results are
        /// always assigned by the client.
        /// </summary>
        public bool ProcessContainer(ISuperannuationPayrollCategoryContainer container, out IEnumerable<IValidationResult> results)
        {
            return _client.ProcessContainer(container, out results);
        }

        public void ProcessContainer(ISuperannuationPayrollCategoryContainer container)
        {
            _client.ProcessContainer(container);
        }

        /// <summary>
        /// Returns the exception instead of throwing it, so call sites can write throw
        /// NotOnWire(...) and the compiler treats those members as never returning. For example,
        /// "GetNewContainer" yields the message "'GetNewContainer' is not available on the
        /// superannuation payroll category TypedWire contract."
        /// </summary>
        private static NotSupportedException NotOnWire(string memberName)
        {
            return new NotSupportedException(
                "'" + memberName + "' is not available on the superannuation payroll category TypedWire contract.");
        }
    }
}
