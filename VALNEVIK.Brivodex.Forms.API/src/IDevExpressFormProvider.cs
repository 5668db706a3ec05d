using VALNEVIK.Brivodex.API.Forms;
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.Forms.API
{
    /// <summary>
    /// A form provider that can also list its templates with details and check for a template by
    /// name alone.
    /// </summary>
    public interface IDevExpressFormProvider : IFormProvider
    {
        /// <summary>
        /// Retrieves all the templates in the Template Provider with details
        /// </summary>
        /// <returns>The available templates</returns>
        IEnumerable<ITemplateDetails> GetTemplateDetails();

        /// <summary>
        /// Check if a specified template exists in the Template Provider
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns>True if the template exists. Otherwise, False.</returns>
        bool ContainsTemplate(string templateName);
    }
}
