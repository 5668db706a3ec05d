/*
 * Holds one settable value: the registration status for online payments.
 */
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    public class OnlinePaymentSettingsContainer : IOnlinePaymentSettingsContainer
    {
        public RegistrationStatus OnlinePaymentsRegistrationStatus { get; set; }
    }
}
