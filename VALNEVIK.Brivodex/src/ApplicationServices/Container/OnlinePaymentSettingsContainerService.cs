// Stand-in for the online payments registration, which the product keeps with its online payment provider: no
// provider is here, so no company file is registered.
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.Presentation.API;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    /// <summary>
    /// The online payment settings of a company file.
    /// </summary>
    [RegisterProfiledType(typeof(IOnlinePaymentSettingsContainerService))]
    public class OnlinePaymentSettingsContainerService : IOnlinePaymentSettingsContainerService
    {
        public OnlinePaymentSettingsContainerService(ICompanyFile companyFile)
        {
        }

        public IOnlinePaymentSettingsContainer GetOnlinePaymentSettingsContainer()
        {
            return new OnlinePaymentSettingsContainer { OnlinePaymentsRegistrationStatus = RegistrationStatus.NotRegistered };
        }
    }
}
