// Stand-in for the payroll service's process payroll launch operations.
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun;

namespace PayrollTypedWireServer.Services
{
    public sealed class ProcessPayrollLaunchService : IProcessPayrollLaunchTypedWireService
    {
        private readonly PayrollStore _store;
        private readonly PayRunService _payRuns;

        public ProcessPayrollLaunchService(PayrollStore store)
        {
            _store = store;
            _payRuns = new PayRunService(store);
        }

        public void DeletePayRun(int payRunId)
        {
            _payRuns.DeleteItem(payRunId);
        }

        /// <summary>
        /// Ready once the company is registered for Single Touch Payroll, for a caller that is signed
        /// in (gives a token).
        /// </summary>
        public bool GetIsStpPreviousBmsIdReady(string authToken)
        {
            return !string.IsNullOrEmpty(authToken) && _store.IsStpRegistered;
        }
    }
}
