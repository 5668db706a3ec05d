/*
 * Adds nothing beyond ILookupKey, which itself declares no members.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ICustomListLookup : ILookupKey
    {
    }
}
