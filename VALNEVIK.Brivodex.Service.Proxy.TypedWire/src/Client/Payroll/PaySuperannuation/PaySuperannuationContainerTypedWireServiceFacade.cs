/*
 * Implements the pay superannuation container service by forwarding each supported operation
 * one-to-one to a PaySuperannuationContainerClient, which handles argument checks, wire mapping
 * and reply mapping. The company file is kept only to answer Application and the explicitly
 * implemented IService.CompanyFile. The public constructor builds the client from the company file
 * through the factory, and the internal one accepts a ready client. Three members throw without
 * touching the client.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.API.MSuper;
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PaySuperannuation
{
    /// <summary>
    /// Typed-wire implementation of <see cref="IPaySuperannuationContainerService"/> that delegates to a
    /// <see cref="PaySuperannuationContainerClient"/>.
    ///
    /// Local-only members (<c>GetContainerObjectById</c>/<c>GetNewContainer</c>) and
    /// <see cref="SyncEmployeeRegistration"/> are not on the typed-wire contract and throw
    /// <see cref="NotSupportedException"/> here.
    /// </summary>
    public sealed class PaySuperannuationContainerTypedWireServiceFacade : IPaySuperannuationContainerService
    {
        /// <summary>
        /// Guaranteed non-null by the internal constructor, which both construction paths go
        /// through.
        /// </summary>
        private readonly ICompanyFile _companyFile;
        private readonly PaySuperannuationContainerClient _client;

        /// <summary>
        /// With a null companyFile, the factory throws ArgumentNullException for it before the
        /// internal constructor's own check runs.
        /// </summary>
        public PaySuperannuationContainerTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, PaySuperannuationContainerClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Lets an already built client be supplied. Both arguments are required and are checked in
        /// order: companyFile first, then client.
        /// </summary>
        internal PaySuperannuationContainerTypedWireServiceFacade(ICompanyFile companyFile, PaySuperannuationContainerClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException("companyFile");
            _client = client ?? throw new ArgumentNullException("client");
        }

        public IApplication Application
        {
            // Read from the company file on every access, not captured at construction.
            get { return _companyFile.Application; }
        }

        /// <summary>
        /// Explicit implementation, so the company file is reachable only through an IService
        /// reference.
        /// </summary>
        ICompanyFile IService.CompanyFile
        {
            get { return _companyFile; }
        }

        /// <summary>
        /// No null checks happen in this class; a null container or batch reaches the client, which
        /// throws ArgumentNullException for it.
        /// </summary>
        public ICompositeObject<IPaySuperannuationContainer> GetCompositeObject(IEnumerable<IObjectSetVersion> setVersions)
        {
            return _client.GetCompositeObject(setVersions);
        }

        public ICompositeObject<IPaySuperannuationContainer> GetCompositeObject()
        {
            return _client.GetCompositeObject();
        }

        public ICompositeObject<IPaySuperannuationContainer> GetCompositeObjectById(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            return _client.GetCompositeObjectById(objectSetVersions, id);
        }

        public IPaySuperannuationContainer GetContainerObjectById(int id)
        {
            throw new NotSupportedException("GetContainerObjectById is local-only and is not on the pay superannuation TypedWire contract.");
        }

        public ICompositeObject<IPaySuperannuationContainer> GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            return _client.GetCompositeObjectNewContainer(objectSetVersions);
        }

        public IPaySuperannuationContainer GetNewContainer()
        {
            throw new NotSupportedException("GetNewContainer is local-only and is not on the pay superannuation TypedWire contract.");
        }

        public bool ProcessContainer(IPaySuperannuationContainer container, out IEnumerable<IValidationResult> results)
        {
            // This interface overload has no updatedId output. The client's value is received into
            // a local and dropped, so the caller gets the same success flag and results as the
            // three-output overload.
            int? updatedId;
            return _client.ProcessContainer(container, out results, out updatedId);
        }

        public void ProcessContainer(IPaySuperannuationContainer container)
        {
            _client.ProcessContainer(container);
        }

        public bool ProcessContainer(IPaySuperannuationContainer container, out IEnumerable<IValidationResult> results, out int? updatedId)
        {
            return _client.ProcessContainer(container, out results, out updatedId);
        }

        public IJournalTransaction RecapJournalTransaction(IPaySuperannuationContainer container)
        {
            return _client.RecapJournalTransaction(container);
        }

        public ISuperBatchPayment AuthorisePayment(ISuperBatchPayment batchPayment)
        {
            return _client.AuthorisePayment(batchPayment);
        }

        /// <summary>
        /// The composite is returned as the client gives it, including null when the server sends
        /// no composite.
        /// </summary>
        public ICompositeObject<IPaySuperannuationContainer> ProcessContainerWithReset(IPaySuperannuationContainer container, IEnumerable<IObjectSetVersion> clientCacheState, out IEnumerable<IValidationResult> results)
        {
            return _client.ProcessContainerWithReset(container, clientCacheState, out results);
        }

        public LiveSuperServiceRegisterStatus CheckAndUpdateLiveSuperRegistrationStatus()
        {
            return _client.CheckAndUpdateLiveSuperRegistrationStatus();
        }

        public LiveSuperServiceAvailabilityStatus CheckAvailabilityOfSuperService()
        {
            return _client.CheckAvailabilityOfSuperService();
        }

        public void GetSuperServiceBatchValidationError(IGetBatchValidationContainer containerToFetchValidation)
        {
            _client.GetSuperServiceBatchValidationError(containerToFetchValidation);
        }

        public EmployeePaySuperSyncResult SyncEmployeeRegistration(int cardId, string authenticationToken)
        {
            // Throws without using cardId or authenticationToken, so callers need another service
            // implementation for this operation.
            throw new NotSupportedException("SyncEmployeeRegistration stays on the legacy service.");
        }

        public ICompositeObject<IPaySuperannuationContainer> GetReversalCompositeObjectById(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            // Forwarded like GetCompositeObjectById, but the client calls the server's reversal
            // operation.
            return _client.GetReversalCompositeObjectById(objectSetVersions, id);
        }
    }
}
