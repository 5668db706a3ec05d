/*
 * Declares a small employment classification contract: get a new item for a given name, then
 * insert it and receive the returned entity.
 */
using System.ServiceModel;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification
{
    [ServiceContract(Name = @"IEasyAddEmploymentClassificationService", Namespace = @"https://valnevik.com/services/employment-classification/2026")]
    [ServiceKnownType("GetKnownTypes", typeof(EmploymentClassificationWireKnownTypes))]
    public interface IEasyAddEmploymentClassificationTypedWireService
    {
        /// <summary>
        /// Exposed on the wire as GetNewItem(System.String), parentheses included.
        /// </summary>
        [OperationContract(Name = @"GetNewItem(System.String)")]
        IEmploymentClassification GetNewItem(string name);

        [OperationContract(Name = @"Insert(IEmploymentClassification)")]
        IEmploymentClassification Insert(IEmploymentClassification entity);
    }
}
