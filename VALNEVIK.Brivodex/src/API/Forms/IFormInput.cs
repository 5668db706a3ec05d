namespace VALNEVIK.Brivodex.API.Forms
{
    /// <summary>
    /// The record to print and the template to print it on; category and sub category are the template folders
    /// (e.g. Invoices / Service).
    /// </summary>
    public interface IFormInput
    {
        int Id { get; }

        string TemplateName { get; }

        string Category { get; }

        string SubCategory { get; }

        bool AsImage { get; }
    }
}
