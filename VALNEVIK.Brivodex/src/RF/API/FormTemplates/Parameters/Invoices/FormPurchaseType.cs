namespace VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Invoices
{
    /// <summary>
    /// The layout of a purchase; the names are the template sub category folders.
    /// </summary>
    public enum FormPurchaseType
    {
        Item,
        Service
    }
}
