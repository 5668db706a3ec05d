/*
 * Has nothing to implement; it serves only as an ILookupKey subtype.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ICustomerTermsLookup : ILookupKey
    {
    }
}
