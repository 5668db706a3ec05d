// Stand-in for the report and form engine's template helper: lists the built-in templates of the template table
// (FormTypesUtil); the engine's stored company templates were not shipped.
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.RF.API.Core.Models;
using VALNEVIK.Brivodex.RF.API.FormTemplates;

namespace VALNEVIK.Brivodex.RF.Forms.Forms
{
    public class FormTemplateHelper
    {
        private readonly IRFServiceContext _context;

        public FormTemplateHelper(IRFServiceContext context)
        {
            _context = context;
        }

        /// <summary>
        /// One definition per template of each category and sub category pair, in the order of the pairs.
        /// </summary>
        public IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitionsForApi(IEnumerable<FormTemplatePair> formTemplatePairs)
        {
            return formTemplatePairs
                .SelectMany(pair => FormTypesUtil.GetFormTemplateTypes(pair.Category, pair.SubCategory))
                .Select(templateType => new FormTemplateDefinition(templateType))
                .ToList();
        }
    }
}
