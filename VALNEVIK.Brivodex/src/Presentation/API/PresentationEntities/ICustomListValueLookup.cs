/*
 * Empty marker; implementing it makes a type an ILookupKey too.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ICustomListValueLookup : ILookupKey
    {
    }
}
