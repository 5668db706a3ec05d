/*
 * Declares a one-operation WCF contract that returns a
 * PrintSuperannuationChoiceFormContainerCompositeDto for the object-set versions the caller
 * passes. Concrete types are resolved through
 * PrintSuperannuationChoiceFormContainerWireKnownTypes.
 */
using System.ServiceModel;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PrintSuperannuationChoice
{
    [ServiceContract(Namespace = "https://valnevik.com/services/print-superannuation-choice/2026", Name = "IPrintSuperannuationChoiceFormContainerService")]
    [ServiceKnownType(nameof(PrintSuperannuationChoiceFormContainerWireKnownTypes.GetKnownTypes), typeof(PrintSuperannuationChoiceFormContainerWireKnownTypes))]
    public interface IPrintSuperannuationChoiceFormContainerTypedWireService
    {
        /// <summary>
        /// This wire name spells the parameter with a fully qualified IEnumerable, unlike the
        /// shorter spelling other contracts use, so callers must match this exact string.
        /// </summary>
        [OperationContract(Name = "GetCompositeObject(System.Collections.Generic.IEnumerable_IObjectSetVersion)")]
        PrintSuperannuationChoiceFormContainerCompositeDto GetCompositeObject(IObjectSetVersion[] objectSetVersions);
    }
}
