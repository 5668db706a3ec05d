using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.API.Repositories
{
    public interface IFormTemplateSettingsRepository : IRepository<ISAPIFormTemplateSettings>
    {
        /// <summary>
        /// Null when no settings carry the name.
        /// </summary>
        ISAPIFormTemplateSettings GetFormTemplateSettingsByTemplateName(IUnitOfWork unitOfWork, string templateName);

        /// <summary>
        /// Null when no template is the default.
        /// </summary>
        ISAPIFormTemplateSettings GetDefaultTemplateSettings(IUnitOfWork unitOfWork);
    }
}
