/*
 * A marker interface with no members, derived from ILookupKey.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ICustomerSellingDetailsLookup : ILookupKey
    {
    }
}
