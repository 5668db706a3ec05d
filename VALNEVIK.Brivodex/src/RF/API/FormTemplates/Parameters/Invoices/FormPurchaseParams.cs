/*
 * Print parameters for a purchase form: the record id and copies come from FormPrintingParams,
 * plus the purchase's status and its item or service layout.
 */
using VALNEVIK.Brivodex.RF.API.Core.ViewModels;

namespace VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Invoices
{
    public class FormPurchaseParams : FormPrintingParams
    {
        public FormPurchaseParams(int recordId)
            : base(recordId)
        {
        }

        public FormPurchaseStatus PurchaseStatus { get; set; }

        public FormPurchaseType PurchaseType { get; set; }
    }
}
