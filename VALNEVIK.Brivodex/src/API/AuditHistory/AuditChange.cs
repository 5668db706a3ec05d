namespace VALNEVIK.Brivodex.API.AuditHistory
{
    /// <summary>
    /// One changed property. OldValue is null when the record did not exist before.
    /// </summary>
    public class AuditChange
    {
        public string PropertyName { get; set; }

        public string OldValue { get; set; }

        public string NewValue { get; set; }
    }
}
