/*
 * Declares the employment classification list container contract, which returns a composite object
 * either for given object set versions or with none.
 */
using System.ServiceModel;
using VALNEVIK.Brivodex.API.Core;
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification
{
    [ServiceContract(Name = @"IEmploymentClassificationListContainerService", Namespace = @"https://valnevik.com/services/employment-classification/2026")]
    [ServiceKnownType("GetKnownTypes", typeof(EmploymentClassificationListContainerWireKnownTypes))]
    public interface IEmploymentClassificationListContainerTypedWireService
    {
        /// <summary>
        /// The two GetCompositeObject overloads are kept apart on the wire by their Name values,
        /// one carrying the parameter list and one plain.
        /// </summary>
        [OperationContract(Name = @"GetCompositeObject(System.Collections.Generic.IEnumerable_IObjectSetVersion)")]
        EmploymentClassificationListContainerCompositeDto GetCompositeObject(IObjectSetVersion[] objectSetVersions);

        [OperationContract(Name = @"GetCompositeObject")]
        EmploymentClassificationListContainerCompositeDto GetCompositeObject();
    }
}
