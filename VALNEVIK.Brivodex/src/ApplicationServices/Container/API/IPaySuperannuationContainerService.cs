/*
 * Pays superannuation through containers. It adds a third ProcessContainer overload that also
 * reports an optional updated id, and a reset variant that returns a composite for the given
 * client cache state. Other members recap the journal, authorise a batch payment, check the super
 * service's registration and availability, and fill a given container with batch validation
 * errors. It also syncs an employee registration using an authentication token and loads a
 * reversal composite by id.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.MSuper;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IPaySuperannuationContainerService : IObjectContainerBusinessService<IPaySuperannuationContainer>, IObjectContainerProcessService<IPaySuperannuationContainer>, IObjectContainerService<IPaySuperannuationContainer>
    {
        bool ProcessContainer(IPaySuperannuationContainer container, out IEnumerable<IValidationResult> results, out int? updatedId);
        IJournalTransaction RecapJournalTransaction(IPaySuperannuationContainer container);
        ISuperBatchPayment AuthorisePayment(ISuperBatchPayment batchPayment);
        ICompositeObject<IPaySuperannuationContainer> ProcessContainerWithReset(IPaySuperannuationContainer container, IEnumerable<IObjectSetVersion> clientCacheState, out IEnumerable<IValidationResult> results);
        LiveSuperServiceRegisterStatus CheckAndUpdateLiveSuperRegistrationStatus();
        LiveSuperServiceAvailabilityStatus CheckAvailabilityOfSuperService();
        void GetSuperServiceBatchValidationError(IGetBatchValidationContainer containerToFetchValidation);
        EmployeePaySuperSyncResult SyncEmployeeRegistration(int cardId, string authenticationToken);
        ICompositeObject<IPaySuperannuationContainer> GetReversalCompositeObjectById(IEnumerable<IObjectSetVersion> objectSetVersions, int id);
    }
}
