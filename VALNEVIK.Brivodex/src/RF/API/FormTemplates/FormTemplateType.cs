namespace VALNEVIK.Brivodex.RF.API.FormTemplates
{
    public enum FormTemplateType
    {
        ServicesInvoice,
        PurchaseOrder,
        CustomerStatementV2,
        MonthlyHoursList
    }
}
