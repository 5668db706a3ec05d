/*
 * A service that fetches a single sale event by its integer id.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;

namespace VALNEVIK.Brivodex.API.Services.Accounting
{
    public interface ISaleEventService : IServiceBase
    {
        ISaleEvent GetItemById(int id);
    }
}
