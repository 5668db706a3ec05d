/*
 * Records how far a company file's creation got, from None, the zero default, through the
 * reference data steps to completion or failure.
 */
namespace AR.Cloud.Common.Contracts.Ledger
{
    public enum CompanyFileCreationStatus
    {
        None,
        Failed,
        RefDataFailed,
        RefDataDone,
        Completed,
        ActivationFailed,
        CompletedTask
    }
}
