namespace VALNEVIK.Brivodex.API.AuditHistory
{
    /// <summary>
    /// The kinds of record whose changes are audited.
    /// </summary>
    public enum AuditHistoryTypes
    {
        FormPaymentSettings
    }
}
