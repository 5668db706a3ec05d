/*
 * Declares the BankingService contract with one operation, EnsureHost, which has no parameters and
 * no return value, so callers learn only success or fault.
 */
using System.ServiceModel;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Banking
{
    [ServiceContract(Name = @"BankingService", Namespace = @"https://valnevik.com/services/typed-wire/banking/2026")]
    public interface IBankingService
    {
        #region ApplicationSpecificTypedWireService
        [OperationContract(Name = @"EnsureHost")]
        void EnsureHost();
        #endregion
    }
}
