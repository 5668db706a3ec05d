/*
 * A memberless marker; implementers gain no obligations beyond ILookupKey.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IPaymentMethodLookup : ILookupKey
    {
    }
}
