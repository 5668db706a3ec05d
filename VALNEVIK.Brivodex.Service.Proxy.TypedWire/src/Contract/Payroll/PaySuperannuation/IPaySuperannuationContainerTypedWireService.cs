/*
 * Declares the WCF contract for the superannuation payment container. Loading follows the same
 * pattern as the other container contracts, with an added load of a reversal by id. Processing
 * comes in plain, validating and resetting forms. Further operations recap a journal transaction,
 * authorise an ISuperBatchPayment, and check the live super service's registration and
 * availability. Interface-typed values are resolved through
 * PaySuperannuationContainerWireKnownTypes.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.MSuper;
using VALNEVIK.Brivodex.API.Enums;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PaySuperannuation
{
    [ServiceContract(Namespace = "https://valnevik.com/services/pay-superannuation/2026", Name = "IPaySuperannuationContainerService")]
    [ServiceKnownType(nameof(PaySuperannuationContainerWireKnownTypes.GetKnownTypes), typeof(PaySuperannuationContainerWireKnownTypes))]
    public interface IPaySuperannuationContainerTypedWireService
    {
        [OperationContract(Name = "GetCompositeObject(IEnumerable_IObjectSetVersion)")]
        PaySuperannuationContainerCompositeDto GetCompositeObject(IObjectSetVersion[] setVersions);
        
        [OperationContract(Name = "GetCompositeObject()")]
        PaySuperannuationContainerCompositeDto GetCompositeObject();

        [OperationContract(Name = "GetCompositeObjectById(System.Collections.Generic.IEnumerable_IObjectSetVersion, System.Int32)")]
        PaySuperannuationContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id);

        [OperationContract(Name = "GetCompositeObjectNewContainer(System.Collections.Generic.IEnumerable_IObjectSetVersion)")]
        PaySuperannuationContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions);

        /// <summary>
        /// Returns the same DTO type as GetCompositeObjectById, so a reversal can be consumed by
        /// the same code as an ordinary load by id.
        /// </summary>
        [OperationContract(Name = "GetReversalCompositeObjectById(IEnumerable_IObjectSetVersion,int)")]
        PaySuperannuationContainerCompositeDto GetReversalCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id);

        /// <summary>
        /// This wire name carries an UpdatedId suffix that the matching pay-employee-template
        /// operation lacks, so code copied between the two contracts must keep each Name as it
        /// stands.
        /// </summary>
        [OperationContract(Name = "ProcessContainer(TContainerInterface,IEnumerable,UpdatedId)")]
        ValidationOutcomeDto ProcessContainerWithValidation(IPaySuperannuationContainer container);

        [OperationContract(Name = "ProcessContainer(TContainerInterface)")]
        IPaySuperannuationContainer ProcessContainer(IPaySuperannuationContainer container);

        /// <summary>
        /// Also sends the IObjectSetVersion array the client holds as its cache state, and returns
        /// a ResetOutcomeDto rather than a ValidationOutcomeDto.
        /// </summary>
        [OperationContract(Name = "ProcessContainerWithReset(TContainerInterface,IEnumerable_IObjectSetVersion)")]
        ResetOutcomeDto ProcessContainerWithReset(IPaySuperannuationContainer container, IObjectSetVersion[] clientCacheState);

        [OperationContract(Name = "RecapJournalTransaction(IPaySuperannuationContainer)")]
        IJournalTransaction RecapJournalTransaction(IPaySuperannuationContainer container);

        /// <summary>
        /// The batch payment is serialized by value, so anything the host sets on it reaches the
        /// caller only through the returned ISuperBatchPayment, not through the instance that was
        /// sent.
        /// </summary>
        [OperationContract(Name = "AuthorisePayment(ISuperBatchPayment)")]
        ISuperBatchPayment AuthorisePayment(ISuperBatchPayment batchPayment);

        /// <summary>
        /// Returns nothing but is request-reply, so it blocks until the host replies and host
        /// failures surface as exceptions on the caller.
        /// </summary>
        [OperationContract(Name = "GetSuperServiceBatchValidationError(IGetBatchValidationContainer)")]
        void GetSuperServiceBatchValidationError(IGetBatchValidationContainer containerToFetchValidation);

        /// <summary>
        /// This check and CheckAvailabilityOfSuperService take no arguments, and each returns its
        /// own status type.
        /// </summary>
        [OperationContract(Name = "CheckAndUpdateLiveSuperRegistrationStatus()")]
        LiveSuperServiceRegisterStatus CheckAndUpdateLiveSuperRegistrationStatus();

        [OperationContract(Name = "CheckAvailabilityOfSuperService()")]
        LiveSuperServiceAvailabilityStatus CheckAvailabilityOfSuperService();
    }
}
