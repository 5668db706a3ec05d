/*
 * Print parameters for a sale form: the record id and copy count come from FormPrintingParams, and
 * this adds the sale's status, its item or service layout, the chosen template and whether
 * electronic payment is on.
 */
using VALNEVIK.Brivodex.RF.API.Core.ViewModels;

namespace VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Invoices
{
    public class FormInvoiceParams : FormPrintingParams
    {
        public FormInvoiceParams(int recordId)
            : base(recordId)
        {
        }

        public FormInvoiceStatus InvoiceStatus { get; set; }

        public FormInvoiceType InvoiceType { get; set; }

        public FormTemplateDefinition TemplateDefinition { get; set; }

        public bool IsElectronicPaymentEnabled { get; set; }
    }
}
