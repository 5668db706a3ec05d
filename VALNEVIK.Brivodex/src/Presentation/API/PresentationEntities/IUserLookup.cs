/*
 * Adds no members to ILookupKey; it only gives user keys their own type.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IUserLookup : ILookupKey
    {
    }
}
