/*
 * Declares a two-operation WCF contract: GetItemById returns an IPayRun for an int id, and
 * DeleteItem takes the id of the item to delete. Concrete IPayRun types are resolved through
 * PayRunWireKnownTypes.
 */
using System.ServiceModel;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun
{
    [ServiceContract(Namespace = "https://valnevik.com/services/pay-run/2026", Name = "IPayRunService")]
    [ServiceKnownType(nameof(PayRunWireKnownTypes.GetKnownTypes), typeof(PayRunWireKnownTypes))]
    public interface IPayRunTypedWireService
    {
        [OperationContract(Name = "GetItemById")]
        IPayRun GetItemById(int id);

        [OperationContract(Name = "DeleteItem")]
        void DeleteItem(int itemToDelete);
    }
}
