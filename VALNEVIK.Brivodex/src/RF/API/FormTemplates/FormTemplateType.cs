/*
 * Form template kinds; any kind missing from FormTypesUtil's table gets its enum name as its
 * display name and null category info.
 */
namespace VALNEVIK.Brivodex.RF.API.FormTemplates
{
    public enum FormTemplateType
    {
        ServicesInvoice,
        Quote,
        PurchaseOrder,
        CustomerStatementV2,
        Timesheet,
        JobDockets,
        PaymentSection,
        TaxInvoicePaymentSection,
        MonthlyHoursList
    }
}
