namespace VALNEVIK.Brivodex.API.Forms
{
    /// <summary>
    /// A sale printed on an invoice form: an invoice, quote or sales order.
    /// </summary>
    public interface IInvoiceFormInput : IFormInput
    {
    }
}
