/*
 * Invoice form input; the base plus the invoice input marker.
 */
namespace VALNEVIK.Brivodex.API.Forms
{
    public class InvoiceFormInput : FormInput, IInvoiceFormInput
    {
    }
}
