/*
 * Form handler contract that adds listing template details and checking whether a template name
 * exists.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Forms;

namespace VALNEVIK.Brivodex.FormServices
{
    public interface IDevExpressFormHandler : IFormHandler
    {
        IEnumerable<ITemplateDetails> GetTemplateDetails();
        bool ContainsTemplate(string templateName);
    }
}
