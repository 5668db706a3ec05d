/*
 * Declares the WCF contract for loading and processing a pay-employee-template container. Load
 * operations return a PayEmployeeTemplateContainerCompositeDto in one of three ways: with no
 * arguments, scoped by the object-set versions the caller passes, or by id. Processing operations
 * take the container interface back and return either a ValidationOutcomeDto or the container.
 * Interface-typed parameters and results can only be deserialized through the types that
 * PayEmployeeTemplateContainerWireKnownTypes.GetKnownTypes lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayEmployeeTemplate
{
    [ServiceContract(Namespace = "https://valnevik.com/services/pay-employee-template/2026", Name = "IPayEmployeeTemplateContainerService")]
    [ServiceKnownType(nameof(PayEmployeeTemplateContainerWireKnownTypes.GetKnownTypes), typeof(PayEmployeeTemplateContainerWireKnownTypes))]
    public interface IPayEmployeeTemplateContainerTypedWireService
    {
        /// <summary>
        /// The Name strings, not the method names, are the wire identities, and callers bind to
        /// these exact strings. The two GetCompositeObject overloads can share one contract only
        /// because their Names differ.
        /// </summary>
        [OperationContract(Name = "GetCompositeObject(IEnumerable_IObjectSetVersion)")]
        PayEmployeeTemplateContainerCompositeDto GetCompositeObject(IObjectSetVersion[] setVersions);
        
        [OperationContract(Name = "GetCompositeObject()")]
        PayEmployeeTemplateContainerCompositeDto GetCompositeObject();

        [OperationContract(Name = "GetCompositeObjectById(System.Collections.Generic.IEnumerable_IObjectSetVersion, System.Int32)")]
        PayEmployeeTemplateContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id);

        [OperationContract(Name = "GetCompositeObjectNewContainer(System.Collections.Generic.IEnumerable_IObjectSetVersion)")]
        PayEmployeeTemplateContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions);

        [OperationContract(Name = "ProcessContainer(TContainerInterface,IEnumerable)")]
        ValidationOutcomeDto ProcessContainerWithValidation(IPayEmployeeTemplateContainer container);

        [OperationContract(Name = "ProcessContainer(TContainerInterface)")]
        IPayEmployeeTemplateContainer ProcessContainer(IPayEmployeeTemplateContainer container);

        /// <summary>
        /// Returns void but is not marked one-way, so the caller still waits for the host's reply
        /// and host failures surface as exceptions on the caller.
        /// </summary>
        [OperationContract(Name = "UpdateEmployeePaymentDetails(System.Int32,PayMethod,System.Collections.Generic.IDictionary)")]
        void UpdateEmployeePaymentDetails(int employeeId, PayMethod payMethod, IDictionary<int, IEmployeePaymentTemplateAllocation> employeePaymentTemplateAllocations);

        [OperationContract(Name = "GetEmployeePaymentJournalTransaction(IPayEmployeeTemplateContainer,IJournalTransaction")]
        IJournalTransaction GetEmployeePaymentJournalTransaction(IPayEmployeeTemplateContainer paymentTemplate);
    }
}
