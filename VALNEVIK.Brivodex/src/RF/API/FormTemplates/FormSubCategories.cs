namespace VALNEVIK.Brivodex.RF.API.FormTemplates
{
    public enum FormSubCategories
    {
        Invoice,
        PurchaseOrder,
        CustomerStatement
    }
}
