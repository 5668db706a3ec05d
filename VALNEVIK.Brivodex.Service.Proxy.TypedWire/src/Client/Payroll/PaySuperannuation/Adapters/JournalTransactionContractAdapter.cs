/*
 * Sets each line's JournalParent to the journal that contains it, so every non-null line refers
 * back to its owner.
 */
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.MSuper;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Utilities;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PaySuperannuation.Adapters
{
    /// <summary>
    /// Re-links each line of a journal transaction to its parent journal.
    /// </summary>
    public static class JournalTransactionContractAdapter
    {
        public static void RelinkParents(IJournalTransaction journal)
        {
            // A null journal or a null line list is left as it is, with no error.
            if (journal?.JournalLines == null)
            {
                return;
            }

            foreach (IJournalLine line in journal.JournalLines)
            {
                // Null entries are skipped and stay in the list untouched.
                if (line != null)
                {
                    line.JournalParent = journal;
                }
            }
        }
    }
}
