/*
 * Declares a WCF validation contract whose three Validate overloads take an untyped entity on its
 * own, with one property name, or with several names, and each returns an IValidationResult array.
 */
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun
{
    [ServiceContract(Namespace = "https://valnevik.com/services/pay-run-validation/2026", Name = "IPayRunValidationService")]
    [ServiceKnownType(nameof(PayRunValidationWireKnownTypes.GetKnownTypes), typeof(PayRunValidationWireKnownTypes))]
    public interface IPayRunValidationTypedWireService
    {
        /// <summary>
        /// Because the entity is typed as object, its runtime type must appear in
        /// PayRunValidationWireKnownTypes to be serialized. The distinct Names let the three
        /// overloads share one contract.
        /// </summary>
        [OperationContract(Name = "Validate")]
        IValidationResult[] Validate(object entity);

        [OperationContract(Name = "Validate(object, string)")]
        IValidationResult[] Validate(object entity, string propertyName);

        [OperationContract(Name = "Validate(object, IEnumerable_string)")]
        IValidationResult[] Validate(object entity, IEnumerable<string> propertyNames);
    }
}
