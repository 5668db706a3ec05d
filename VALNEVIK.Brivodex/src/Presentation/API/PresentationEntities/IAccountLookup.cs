/*
 * Adds no members; a type marked with it is an ILookupKey.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IAccountLookup : ILookupKey
    {
    }
}
