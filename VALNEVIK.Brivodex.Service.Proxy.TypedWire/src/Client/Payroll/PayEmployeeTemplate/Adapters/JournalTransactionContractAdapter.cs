namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayEmployeeTemplate.Adapters
{
    using VALNEVIK.Brivodex.API.Entities;

    /// <summary>
    /// Relinks <c>IJournalLine.JournalParent</c> to the owning
    /// journal-transaction instance.
    /// </summary>
    public static class JournalTransactionContractAdapter
    {
        /// <summary>
        /// Walk the journal transaction's lines and re-establish each line's
        /// <c>JournalParent</c>.
        /// </summary>
        public static void RelinkParents(IJournalTransaction journal)
        {
            // Typically called after deserialisation, when the back-reference from a line to its
            // journal may not point at this instance. Null lines are skipped, and a null journal
            // or null line list does nothing.
            if (journal?.JournalLines == null)
            {
                return;
            }

            foreach (IJournalLine line in journal.JournalLines)
            {
                if (line != null)
                {
                    line.JournalParent = journal;
                }
            }
        }
    }
}
