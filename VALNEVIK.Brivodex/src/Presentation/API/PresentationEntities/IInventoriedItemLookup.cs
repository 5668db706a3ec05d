/*
 * Declares nothing; implementing it only adds the ILookupKey tag.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IInventoriedItemLookup : ILookupKey
    {
    }
}
