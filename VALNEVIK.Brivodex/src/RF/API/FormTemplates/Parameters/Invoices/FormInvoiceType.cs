namespace VALNEVIK.Brivodex.RF.API.FormTemplates.Parameters.Invoices
{
    /// <summary>
    /// The layout of a sale; the names are the template sub category folders.
    /// </summary>
    public enum FormInvoiceType
    {
        Item,
        Service
    }
}
