/*
 * Adds no members to ILookupKey; it only gives shipping method keys their own type.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IShippingMethodLookup : ILookupKey
    {
    }
}
