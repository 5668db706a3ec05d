using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Forms;
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.API.Services.Forms
{
    /// <summary>
    /// The company's settings per form template: header style, logos, and which template is the default.
    /// </summary>
    public interface IFormTemplateSettingsService : IServiceBase
    {
        Theme[] GetThemes(string type);

        IFormTemplateSettings GetTemplateSettingsByName(string templateName);

        IFormTemplateSettings GetDefaultTemplateSettings();

        IFormTemplateSettings GetNewItem();

        IFormTemplateSettings InsertItem(IFormTemplateSettings item);

        IFormTemplateSettings UpdateItem(IFormTemplateSettings item);
    }
}
