/*
 * Declares a small WCF contract with DeletePayRun, which takes a pay-run id, and
 * GetIsStpPreviousBmsIdReady, which takes an auth token string and returns a bool.
 */
using System.ServiceModel;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun
{
    [ServiceContract(Namespace = "https://valnevik.com/services/process-payroll-launch/2026", Name = "IProcessPayrollContainerService")]
    [ServiceKnownType(nameof(ProcessPayrollLaunchWireKnownTypes.GetKnownTypes), typeof(ProcessPayrollLaunchWireKnownTypes))]
    public interface IProcessPayrollLaunchTypedWireService
    {
        /// <summary>
        /// Returns void but is request-reply, so the caller waits for the host and host failures
        /// surface as exceptions.
        /// </summary>
        [OperationContract(Name = "DeletePayRun(int)")]
        void DeletePayRun(int payRunId);

        [OperationContract(Name = "GetIsStpPreviousBmsIdReady(string)")]
        bool GetIsStpPreviousBmsIdReady(string authToken);
    }
}
