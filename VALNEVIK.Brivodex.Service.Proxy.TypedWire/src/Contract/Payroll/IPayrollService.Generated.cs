/*
 * Declares the PayrollService contract, which exposes just EnsureHost, taking and returning
 * nothing, under its own payroll namespace.
 */
using System.ServiceModel;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll
{
    [ServiceContract(Name = @"PayrollService", Namespace = @"https://valnevik.com/services/typed-wire/payroll/2026")]
    public interface IPayrollService
    {
        #region ApplicationSpecificTypedWireService
        [OperationContract(Name = @"EnsureHost")]
        void EnsureHost();
        #endregion
    }
}
