using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.API.Services.Forms
{
    /// <summary>
    /// The payment details printed on the company's forms.
    /// </summary>
    public interface IFormPaymentSettingsService : IServiceBase
    {
        IFormPaymentSettings GetFormPaymentSettings();

        IFormPaymentSettings GetNewItem();

        void SaveFormPaymentSettings(IFormPaymentSettings formPaymentSettings, bool skipAuditEmailNotification = false);
    }
}
