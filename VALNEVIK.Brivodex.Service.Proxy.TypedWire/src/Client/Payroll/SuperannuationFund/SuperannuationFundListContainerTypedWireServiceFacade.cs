/*
 * Presents the list container client as ISuperannuationFundListContainerService. Only
 * GetCompositeObject with versions reaches the client. Every other operation throws
 * NotSupportedException, including both ProcessContainer overloads, so this facade serves reads
 * only. The stored company file answers Application and the explicit IService.CompanyFile.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.Services.PayrollAU;
using VALNEVIK.Brivodex.Utilities.Context;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund
{
    public sealed class SuperannuationFundListContainerTypedWireServiceFacade
        : ISuperannuationFundListContainerService
    {
        private readonly ICompanyFile _companyFile;
        private readonly SuperannuationFundListContainerClient _client;

        /// <summary>
        /// Creates its client from the company file through the list container factory, so a null
        /// file or a file without an application fails at construction.
        /// </summary>
        public SuperannuationFundListContainerTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, SuperannuationFundListContainerClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Accepts a prepared client from the same assembly; null for either argument throws
        /// ArgumentNullException.
        /// </summary>
        internal SuperannuationFundListContainerTypedWireServiceFacade(
            ICompanyFile companyFile,
            SuperannuationFundListContainerClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IApplication Application => _companyFile.Application;

        ICompanyFile IService.CompanyFile => _companyFile;

        public ICompositeObject<ISuperannuationFundListContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> versions)
        {
            // Passes versions on unchanged; a null service reply comes back as null.
            return _client.GetCompositeObject(versions);
        }

        /// <summary>
        /// The parameterless form has no client counterpart and throws.
        /// </summary>
        public ICompositeObject<ISuperannuationFundListContainer> GetCompositeObject()
        {
            throw NotAvailable();
        }

        public ICompositeObject<ISuperannuationFundListContainer> GetCompositeObjectById(
            IEnumerable<IObjectSetVersion> versions,
            int id)
        {
            throw NotAvailable();
        }

        public ISuperannuationFundListContainer GetContainerObjectById(int id)
        {
            throw NotAvailable();
        }

        public ICompositeObject<ISuperannuationFundListContainer> GetCompositeObjectNewContainer(
            IEnumerable<IObjectSetVersion> versions)
        {
            throw NotAvailable();
        }

        public ISuperannuationFundListContainer GetNewContainer()
        {
            throw NotAvailable();
        }

        public bool ProcessContainer(
            ISuperannuationFundListContainer container,
            out IEnumerable<IValidationResult> results)
        {
            // Because out is passed by reference, a caller that reads its variable after catching
            // the exception sees null.
            results = null;
            throw NotAvailable();
        }

        public void ProcessContainer(ISuperannuationFundListContainer container)
        {
            throw NotAvailable();
        }

        /// <summary>
        /// A fresh exception per call, thrown by each unsupported member; its message names the
        /// list container contract.
        /// </summary>
        private static NotSupportedException NotAvailable()
        {
            return new NotSupportedException(
                "The requested operation is not available on the superannuation fund list container TypedWire contract.");
        }
    }
}
