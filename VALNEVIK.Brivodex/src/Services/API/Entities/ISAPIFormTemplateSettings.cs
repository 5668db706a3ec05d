/*
 * Service-side form template settings; adds nothing to IFormTemplateSettings.
 */
namespace VALNEVIK.Brivodex.Services.API.Entities
{
    public interface ISAPIFormTemplateSettings : IFormTemplateSettings
    {
    }
}
