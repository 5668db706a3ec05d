/*
 * A journal transaction whose lines are exposed read-only as a sequence.
 */
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.API.Entities
{
    public interface IJournalTransaction
    {
        IEnumerable<IJournalLine> JournalLines { get; }
    }
}
