/*
 * An empty ILookupKey subtype with no properties or methods.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IInvoiceLookup : ILookupKey
    {
    }
}
