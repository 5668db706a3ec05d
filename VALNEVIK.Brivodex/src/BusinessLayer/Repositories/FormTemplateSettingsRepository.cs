/*
 * Finds form template settings by exact name or by the default flag, taking the lowest id that
 * fits, or null if none does.
 */
using System.Linq;
using VALNEVIK.Brivodex.BusinessLayer.API.Repositories;
using VALNEVIK.Brivodex.BusinessLayer.Entities;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.Repositories
{
    /// <summary>
    /// The form template settings, found by template name or as the default template.
    /// </summary>
    public class FormTemplateSettingsRepository : Repository<ISAPIFormTemplateSettings, FormTemplateSettings>, IFormTemplateSettingsRepository
    {
        public ISAPIFormTemplateSettings GetFormTemplateSettingsByTemplateName(IUnitOfWork unitOfWork, string templateName)
        {
            // Matching is case-sensitive; a null name finds a template whose name is null.
            return GetItems(unitOfWork).FirstOrDefault(t => t.TemplateName == templateName);
        }

        public ISAPIFormTemplateSettings GetDefaultTemplateSettings(IUnitOfWork unitOfWork)
        {
            // When several templates are marked default, the one with the lowest id wins.
            return GetItems(unitOfWork).FirstOrDefault(t => t.IsDefault);
        }
    }
}
