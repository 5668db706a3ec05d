/*
 * Exposes the superannuation fund container client through ISuperannuationFundContainerService, so
 * code written against that service can run over the typed-wire contract. Only the overloads that
 * take loadSuperProducts and the two ProcessContainer overloads are forwarded to the client; every
 * other operation throws NotSupportedException. The stored company file answers Application and
 * the explicit IService.CompanyFile.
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
    public sealed class SuperannuationFundContainerTypedWireServiceFacade
        : ISuperannuationFundContainerService
    {
        private readonly ICompanyFile _companyFile;
        private readonly SuperannuationFundContainerClient _client;

        /// <summary>
        /// Builds its client from the same company file through
        /// SuperannuationFundContainerClientFactory, which throws if the file or its application is
        /// null.
        /// </summary>
        public SuperannuationFundContainerTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, SuperannuationFundContainerClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Takes a ready client, which code in the same assembly can supply; both arguments must be
        /// non-null.
        /// </summary>
        internal SuperannuationFundContainerTypedWireServiceFacade(
            ICompanyFile companyFile,
            SuperannuationFundContainerClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <summary>
        /// Read from the company file on every access, not cached.
        /// </summary>
        public IApplication Application => _companyFile.Application;

        ICompanyFile IService.CompanyFile => _companyFile;

        /// <summary>
        /// Overloads without loadSuperProducts have no matching operation on the client, so they
        /// throw; callers must pass the flag explicitly.
        /// </summary>
        public ICompositeObject<ISuperannuationFundContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> versions)
        {
            throw NotAvailable();
        }

        public ICompositeObject<ISuperannuationFundContainer> GetCompositeObject()
        {
            throw NotAvailable();
        }

        public ICompositeObject<ISuperannuationFundContainer> GetCompositeObjectById(
            IEnumerable<IObjectSetVersion> versions,
            int id)
        {
            throw NotAvailable();
        }

        /// <summary>
        /// Forwarded unchanged; a null reply from the service comes back as null.
        /// </summary>
        public ICompositeObject<ISuperannuationFundContainer> GetCompositeObjectById(
            IEnumerable<IObjectSetVersion> versions,
            int id,
            bool loadSuperProducts)
        {
            return _client.GetCompositeObjectById(versions, id, loadSuperProducts);
        }

        public ISuperannuationFundContainer GetContainerObjectById(int id)
        {
            throw NotAvailable();
        }

        public ICompositeObject<ISuperannuationFundContainer> GetCompositeObjectNewContainer(
            IEnumerable<IObjectSetVersion> versions)
        {
            throw NotAvailable();
        }

        public ICompositeObject<ISuperannuationFundContainer> GetCompositeObjectNewContainer(
            IEnumerable<IObjectSetVersion> versions,
            bool loadSuperProducts)
        {
            return _client.GetCompositeObjectNewContainer(versions, loadSuperProducts);
        }

        public ISuperannuationFundContainer GetNewContainer()
        {
            throw NotAvailable();
        }

        /// <summary>
        /// The out results and success flag come straight from the client, which applies the
        /// processed reply to container only on success with a non-null reply.
        /// </summary>
        public bool ProcessContainer(
            ISuperannuationFundContainer container,
            out IEnumerable<IValidationResult> results)
        {
            return _client.ProcessContainer(container, out results);
        }

        public void ProcessContainer(ISuperannuationFundContainer container)
        {
            _client.ProcessContainer(container);
        }

        /// <summary>
        /// Builds a new exception per call; each unsupported member throws what it returns, so the
        /// stack trace starts at that member.
        /// </summary>
        private static NotSupportedException NotAvailable()
        {
            return new NotSupportedException(
                "The requested operation is not available on the superannuation fund container TypedWire contract.");
        }
    }
}
