/*
 * Void form of ProcessContainer; services that inherit both interfaces expose two overloads.
 */
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IObjectContainerProcessService<TContainer> : IService
    {
        void ProcessContainer(TContainer container);
    }
}
