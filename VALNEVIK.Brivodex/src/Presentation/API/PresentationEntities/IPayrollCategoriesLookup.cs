/*
 * Extends ILookupKey and declares nothing further of its own.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IPayrollCategoriesLookup : ILookupKey
    {
    }
}
