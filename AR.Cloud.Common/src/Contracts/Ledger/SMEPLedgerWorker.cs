/*
 * Combinable worker actions and the states the SMEP ledger worker moves through.
 */
namespace AR.Cloud.Common.Contracts.Ledger
{
    /// <summary>
    /// Each action is its own power of two so actions combine with bitwise OR; for example 1 | 4
    /// gives 5, meaning UpdateCompanyName with AddReferenceData. No member has the value zero.
    /// </summary>
    [System.Flags]
    public enum SMEPLedgerWorkerAction
    {
        UpdateCompanyName = 1,
        SetInitialAccountingPropertyValues = 2,
        AddReferenceData = 4,
        SetCompanyName = 8,
        FederateTenants = 16,
        ActivateLedger = 32,
        RemoveTenants = 64,
    }

    public enum SMEPLedgerWorkerState
    {
        NotStarted,
        SeedingLedger,
        SettingInitialAccountingPropertyValues,
        FederatingTenants,
        RemovingTenants,
        ActivatingLedger,
        SettingCompanyName,
        TaskCompleted
    }
}
