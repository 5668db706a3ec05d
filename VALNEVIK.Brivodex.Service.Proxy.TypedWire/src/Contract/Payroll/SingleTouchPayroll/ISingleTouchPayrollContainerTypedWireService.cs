/*
 * Declares the WCF contract for the single-touch-payroll container. It loads the composite DTO for
 * the caller's object-set versions, returns validation results for an
 * ISingleTouchPayrollContainer, and sets a bool registration flag.
 */
using System;
using System.ServiceModel;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SingleTouchPayroll
{
    [ServiceContract(Namespace = "https://valnevik.com/services/single-touch-payroll-container/2026", Name = "ISingleTouchPayrollContainerService")]
    [ServiceKnownType(nameof(SingleTouchPayrollContainerWireKnownTypes.GetKnownTypes), typeof(SingleTouchPayrollContainerWireKnownTypes))]
    public interface ISingleTouchPayrollContainerTypedWireService
    {
        [OperationContract(Name = "GetCompositeObject(IEnumerable_IObjectSetVersion)")]
        SingleTouchPayrollContainerCompositeDto GetCompositeObject(IObjectSetVersion[] setVersions);

        [OperationContract(Name = "GetValidationResults(ISingleTouchPayrollContainer)")]
        IValidationResult[] GetValidationResults(ISingleTouchPayrollContainer container);

        /// <summary>
        /// Returns void but is request-reply, so the call returns only after the host replies, and
        /// host failures surface as exceptions on the caller.
        /// </summary>
        [OperationContract(Name = "UpdateIsStpRegisteredCompanyPropertyService(System.Boolean)")]
        void UpdateIsStpRegisteredCompanyPropertyService(bool isStpRegistered);
    }
}
