/*
 * Declares the AccountingService contract, whose single operation EnsureHost takes no arguments
 * and returns nothing, so a call either completes or faults.
 */
using System.ServiceModel;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Accounting
{
    [ServiceContract(Name = @"AccountingService", Namespace = @"https://valnevik.com/services/typed-wire/accounting/2026")]
    public interface IAccountingService
    {
        #region ApplicationSpecificTypedWireService
        [OperationContract(Name = @"EnsureHost")]
        void EnsureHost();
        #endregion
    }
}
