/*
 * The second-level groups; a category and one of these select templates.
 */
namespace VALNEVIK.Brivodex.RF.API.FormTemplates
{
    public enum FormSubCategories
    {
        Invoice,
        Quote,
        PurchaseOrder,
        CustomerStatement,
        TimeSheets,
        Job
    }
}
