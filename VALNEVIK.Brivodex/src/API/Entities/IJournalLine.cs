/*
 * A journal line: a decimal amount and its parent transaction.
 */
namespace VALNEVIK.Brivodex.API.Entities
{
    public interface IJournalLine
    {
        decimal Amount { get; set; }
        IJournalTransaction JournalParent { get; set; }
    }
}
