/*
 * Invoice statement options: invoices up to the statement date, itemized payments.
 */
namespace VALNEVIK.Brivodex.API.Forms
{
    public interface IInvoiceStatementFormInput : IStatementFormInput
    {
        bool IncludeInvoicesUpToStatementDate { get; }

        bool ItemizedPaymentDetailsForEachInvoice { get; }
    }
}
