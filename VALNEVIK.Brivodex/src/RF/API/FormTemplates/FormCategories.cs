/*
 * The top-level groups that FormTypesUtil's template table sorts templates into.
 */
namespace VALNEVIK.Brivodex.RF.API.FormTemplates
{
    public enum FormCategories
    {
        Invoice,
        Statement,
        Purchase
    }
}
