/*
 * Empty interface that inherits ILookupKey and declares no members.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ICustomersWithQuotesAndOrdersLookup : ILookupKey
    {
    }
}
