/*
 * The kind of sale document printed: invoice, quote or sales order.
 */
namespace VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Invoices
{
    public enum FormInvoiceStatus
    {
        Invoice,
        Quote,
        SalesOrder
    }
}
