/*
 * No members of its own; it is just an ILookupKey subtype.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ILocationLookup : ILookupKey
    {
    }
}
