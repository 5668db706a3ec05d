/*
 * Read-only view that exposes the online payments registration status.
 */
using VALNEVIK.Brivodex.Presentation.API;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IOnlinePaymentSettingsContainer
    {
        RegistrationStatus OnlinePaymentsRegistrationStatus { get; }
    }
}
