/*
 * Lists the four kinds of purchase form.
 */
namespace VALNEVIK.Brivodex.UI.Forms.Purchases
{
    public enum PurchasesFormType
    {
        Quote,
        Order,
        Bill,
        ReceiveItems
    }
}
