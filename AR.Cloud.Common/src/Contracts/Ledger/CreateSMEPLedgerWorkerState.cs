/*
 * Lists the steps of the SMEP ledger creation worker in order, from NotStarted, the zero default,
 * to TaskCompleted.
 */
namespace AR.Cloud.Common.Contracts.Ledger
{
    public enum CreateSMEPLedgerWorkerState
    {
        NotStarted,
        CreatingCompanyFile,
        ObtainingCompanyFile,
        AddingTenancyRecord,
        CreatingDatabase,
        EnqueingSeedingRequest,
        AwaitingSeedingResponse,
        TaskCompleted
    }
}
