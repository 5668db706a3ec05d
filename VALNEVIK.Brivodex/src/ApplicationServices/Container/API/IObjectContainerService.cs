/*
 * Loads containers either wrapped in ICompositeObject or bare. Callers can load the whole
 * composite, one container by int id, or a new container. Each composite loader except the
 * parameterless GetCompositeObject takes the caller's object set versions.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IObjectContainerService<TContainer> : IService
    {
        ICompositeObject<TContainer> GetCompositeObject(IEnumerable<IObjectSetVersion> setVersions);
        ICompositeObject<TContainer> GetCompositeObject();
        ICompositeObject<TContainer> GetCompositeObjectById(IEnumerable<IObjectSetVersion> objectSetVersions, int id);
        TContainer GetContainerObjectById(int id);
        ICompositeObject<TContainer> GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> objectSetVersions);
        TContainer GetNewContainer();
    }
}
