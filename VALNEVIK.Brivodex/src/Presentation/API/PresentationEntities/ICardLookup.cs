/*
 * Marker with no members; implementing it requires no code.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ICardLookup : ILookupKey
    {
    }
}
