/*
 * Whether a purchase form prints an order or a bill.
 */
namespace VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Invoices
{
    public enum FormPurchaseStatus
    {
        Orders,
        Bills
    }
}
