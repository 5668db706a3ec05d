/*
 * Implements the pay employee template container service interface by forwarding to a
 * PayEmployeeTemplateContainerClient bound to one company file. Eight methods pass their arguments
 * straight through and return the client's result. GetContainerObjectById and GetNewContainer
 * throw NotSupportedException instead of calling the service. The public constructor builds the
 * client from the company file through the client factory, while the internal one accepts a ready
 * client. The company file is kept only to answer Application and CompanyFile.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using CoreValidation = VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayEmployeeTemplate
{
    /// <summary>
    /// TypedWire-backed facade for <see cref="IPayEmployeeTemplateContainerService"/>.
    /// </summary>
    public sealed class PayEmployeeTemplateContainerTypedWireServiceFacade : IPayEmployeeTemplateContainerService
    {
        private readonly ICompanyFile _companyFile;

        private readonly PayEmployeeTemplateContainerClient _client;

        /// <summary>
        /// The client is created before the chained constructor body runs. A null or
        /// application-less file therefore fails inside the factory with that factory's exceptions,
        /// before the null check below is reached.
        /// </summary>
        public PayEmployeeTemplateContainerTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, PayEmployeeTemplateContainerClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Takes a prepared client, so code in the same assembly can supply one built on any
        /// channel factory; both arguments must be non-null.
        /// </summary>
        internal PayEmployeeTemplateContainerTypedWireServiceFacade(
            ICompanyFile companyFile,
            PayEmployeeTemplateContainerClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException("companyFile");
            _client = client ?? throw new ArgumentNullException("client");
        }

        /// <summary>
        /// Read from the company file on every access, so it follows the file's current
        /// Application.
        /// </summary>
        public IApplication Application
        {
            get { return _companyFile.Application; }
        }

        /// <summary>
        /// Explicit implementation, so the company file is reachable only through the IService
        /// interface.
        /// </summary>
        ICompanyFile IService.CompanyFile
        {
            get { return _companyFile; }
        }

        public ICompositeObject<IPayEmployeeTemplateContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> setVersions)
        {
            return _client.GetCompositeObject(setVersions);
        }

        public ICompositeObject<IPayEmployeeTemplateContainer> GetCompositeObject()
        {
            return _client.GetCompositeObject();
        }

        public ICompositeObject<IPayEmployeeTemplateContainer> GetCompositeObjectById(
            IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            return _client.GetCompositeObjectById(objectSetVersions, id);
        }

        /// <summary>
        /// Throws on every call for any id; nothing is sent to the service.
        /// </summary>
        public IPayEmployeeTemplateContainer GetContainerObjectById(int id)
        {
            throw new NotSupportedException(
                "GetContainerObjectById is not available on the pay employee template TypedWire contract.");
        }

        public ICompositeObject<IPayEmployeeTemplateContainer> GetCompositeObjectNewContainer(
            IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            return _client.GetCompositeObjectNewContainer(objectSetVersions);
        }

        public IPayEmployeeTemplateContainer GetNewContainer()
        {
            throw new NotSupportedException(
                "GetNewContainer is not available on the pay employee template TypedWire contract.");
        }

        /// <summary>
        /// The container passed in may be changed in place when processing succeeds, as the
        /// client's ProcessContainer copies the processed result back.
        /// </summary>
        public bool ProcessContainer(IPayEmployeeTemplateContainer container, out IEnumerable<IValidationResult> results)
        {
            return _client.ProcessContainer(container, out results);
        }

        public void ProcessContainer(IPayEmployeeTemplateContainer container)
        {
            _client.ProcessContainer(container);
        }

        public void UpdateEmployeePaymentDetails(
            int employeeId,
            PayMethod payMethod,
            IDictionary<int, IEmployeePaymentTemplateAllocation> employeePaymentTemplateAllocations)
        {
            _client.UpdateEmployeePaymentDetails(employeeId, payMethod, employeePaymentTemplateAllocations);
        }

        /// <summary>
        /// A null template throws ArgumentNullException in the client before any remote call.
        /// </summary>
        public IJournalTransaction GetEmployeePaymentJournalTransaction(IPayEmployeeTemplateContainer paymentTemplate)
        {
            return _client.GetEmployeePaymentJournalTransaction(paymentTemplate);
        }
    }
}
