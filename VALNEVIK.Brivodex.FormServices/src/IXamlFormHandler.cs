/*
 * Form handler contract adding a sales template listing and a name lookup scoped by category and
 * subcategory.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Forms;

namespace VALNEVIK.Brivodex.FormServices
{
    public interface IXamlFormHandler : IFormHandler
    {
        IEnumerable<IArlTemplateDetails> GetSalesTemplates();
        bool ContainsTemplate(string templateName, string category, string subCategory);
    }
}
