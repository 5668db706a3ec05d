/*
 * Service behind the company's business forms: renders a form input to PDF bytes in draft or final
 * form, lists and filters templates, makes sample and appendix PDFs, builds an extensible form in
 * two steps, and checks whether a template can produce a form.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Forms;

namespace VALNEVIK.Brivodex.API.Services.Forms
{
    /// <summary>
    /// Business forms of a company file: printed records, templates to choose from, appendices.
    /// </summary>
    public interface IFormService : IServiceBase
    {
        /// <summary>
        /// The appendix template type is a plain integer; returns the PDF bytes.
        /// </summary>
        byte[] CreateFormAppendixPdf(int appendixTemplateType, IFormAppendixData appendixData);

        /// <summary>
        /// Filters templates by category and sub category, as in the form input.
        /// </summary>
        IEnumerable<ISelectableTemplate> GetFilteredTemplates(string category, string subCategory);

        ISalesTemplates GetSalesTemplates();

        /// <summary>
        /// Draft rendering of a form input, returned as raw bytes.
        /// </summary>
        byte[] GetDraftForm(IFormInput formInput);

        byte[] GetForm(IFormInput formInput);

        /// <summary>
        /// Renders a sample form for the configured template engine.
        /// </summary>
        byte[] CreateSampleForm(SampleFormConfiguration configuration);

        /// <summary>
        /// Returns an untyped object; FinaliseExtensibleForm takes the same master and input and
        /// returns bytes.
        /// </summary>
        object GetExtensibleForm(object master, IFormInput formInput);

        byte[] FinaliseExtensibleForm(object master, IFormInput formInput);

        /// <summary>
        /// Takes the same three strings a form input carries: template name, category, sub
        /// category.
        /// </summary>
        bool CanGenerateForm(string templateName, string category, string subCategory);
    }
}
