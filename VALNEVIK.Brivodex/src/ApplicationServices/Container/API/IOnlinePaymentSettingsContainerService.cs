/*
 * Service derived from IServiceBase that returns the online payment settings container.
 */
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IOnlinePaymentSettingsContainerService : IServiceBase
    {
        IOnlinePaymentSettingsContainer GetOnlinePaymentSettingsContainer();
    }
}
