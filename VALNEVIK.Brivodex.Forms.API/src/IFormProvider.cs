using VALNEVIK.Brivodex.API.Forms;
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.Forms.API
{
    /// <summary>
    /// Produces final, draft, extensible and sample forms from templates, and lists the templates
    /// that can be chosen.
    /// </summary>
    public interface IFormProvider
    {
        /// <summary>
        /// Retrieves a form.
        /// </summary>
        /// <param name="formInput">The form configuration.</param>
        /// <returns>A generated form.</returns>
        byte[] GetForm(IFormInput formInput);

        /// <summary>
        /// Retrieves a draft form.
        /// </summary>
        /// <param name="formInput">The form configuration.</param>
        /// <returns>A generated draft form.</returns>
        byte[] GetDraftForm(IFormInput formInput);

        /// <summary>
        /// Retrieves an extensible form.
        /// </summary>
        /// <param name="master">The current master file to extend.</param>
        /// <param name="formInput">The form configuration.</param>
        /// <returns>A generated form to be finalised.</returns>
        object GetExtensibleForm(object master, IFormInput formInput);

        /// <summary>
        /// Finalises an extensible form.
        /// </summary>
        /// <param name="master">The current master file to finalise.</param>
        /// <param name="formInput">The form configuration.</param>
        /// <returns>A finalised extensible form.</returns>
        byte[] FinaliseExtensibleForm(object master, IFormInput formInput);

        /// <summary>
        /// Retrieves selectable templates based on the specified category (e.g. Orders, Invoices, Quotes).
        /// </summary>
        /// <param name="category">The selected category to filter templates.</param>
        /// <param name="subCategory">The selected sub category to filter templates.</param>
        /// <returns>A list of selectable templates.</returns>
        IEnumerable<ISelectableTemplate> GetSelectableTemplates(string category, string subCategory);

        /// <summary>
        /// Creates a sample form based on a passed in configuration object.
        /// </summary>
        /// <param name="configuration">The form configuration.</param>
        /// <returns>A generated sample form.</returns>
        byte[] CreateSampleForm(SampleFormConfiguration configuration);
    }
}
