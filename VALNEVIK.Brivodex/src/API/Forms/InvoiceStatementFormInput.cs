/*
 * Invoice statement input on the settable base; its to date and finance-charges flag satisfy the
 * statement contract, and two flags govern which invoices and payment details print.
 */
using System;

namespace VALNEVIK.Brivodex.API.Forms
{
    public class InvoiceStatementFormInput : FormInput, IInvoiceStatementFormInput
    {
        public DateTime ToDate { get; set; }

        public bool AddFinanceChargesToAmountDue { get; set; }

        public bool IncludeInvoicesUpToStatementDate { get; set; }

        public bool ItemizedPaymentDetailsForEachInvoice { get; set; }
    }
}
