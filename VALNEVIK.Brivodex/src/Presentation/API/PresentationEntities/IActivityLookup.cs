/*
 * Empty interface: implementing it only brings in ILookupKey, itself empty.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IActivityLookup : ILookupKey
    {
    }
}
