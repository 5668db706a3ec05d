/*
 * Quote form input, also marked as an invoice form input.
 */
namespace VALNEVIK.Brivodex.API.Forms
{
    public class QuoteFormInput : FormInput, IInvoiceFormInput
    {
    }
}
