namespace VALNEVIK.Brivodex.Forms.API
{
    /// <summary>
    /// A form provider whose template lookup also takes the category and sub category.
    /// </summary>
    public interface IXamlFormProvider : IFormProvider
    {
        /// <summary>
        /// Check if a specified template exists in the Template Provider
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns>True if the template exists. Otherwise, False.</returns>
        bool ContainsTemplate(string templateName, string category, string subCategory);
    }
}
