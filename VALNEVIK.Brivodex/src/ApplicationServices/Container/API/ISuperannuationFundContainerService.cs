/*
 * Joins the three generic container service interfaces for superannuation fund containers and adds
 * two ways to get a composite object. One fetches an existing container by int id, the other gives
 * a new container. Both take the caller's object set versions and the same loadSuperProducts flag.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface ISuperannuationFundContainerService : IObjectContainerBusinessService<ISuperannuationFundContainer>, IObjectContainerProcessService<ISuperannuationFundContainer>, IObjectContainerService<ISuperannuationFundContainer>
    {
        ICompositeObject<ISuperannuationFundContainer> GetCompositeObjectById(IEnumerable<IObjectSetVersion> versions, int id, bool loadSuperProducts);
        ICompositeObject<ISuperannuationFundContainer> GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> versions, bool loadSuperProducts);
    }
}
