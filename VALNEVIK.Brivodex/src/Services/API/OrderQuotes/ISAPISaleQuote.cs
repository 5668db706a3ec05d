/*
 * A sale quote aggregate root; it adds no members of its own.
 */
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.Services.API.OrderQuotes
{
    public interface ISAPISaleQuote : IAggregateRoot
    {
    }
}
