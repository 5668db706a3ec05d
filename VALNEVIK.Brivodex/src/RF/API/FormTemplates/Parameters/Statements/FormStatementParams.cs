/*
 * Print parameters for a customer statement: the record and copy count from FormPrintingParams, a
 * closing date, an optional opening date, and three flags. The flags choose whether finance
 * charges join the amount due, whether invoices up to the statement date are included, and whether
 * payments are itemised per invoice.
 */
using System;
using VALNEVIK.Brivodex.RF.API.Core.ViewModels;

namespace VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Statements
{
    public class FormStatementParams : FormPrintingParams
    {
        public FormStatementParams(int recordId)
            : base(recordId)
        {
        }

        public DateTime ToDate { get; set; }

        /// <summary>
        /// Set for activity statements only.
        /// </summary>
        public DateTime? FromDate { get; set; }

        public bool AddFinanceChargesToAmountDue { get; set; }

        public bool IncludeInvoicesUpToStatementDate { get; set; }

        public bool ItemizedPaymentDetailsForEachInvoice { get; set; }
    }
}
