using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Services.Accounting;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.Services.API.Events;

namespace VALNEVIK.Brivodex.BusinessLayer.Core
{
    /// <summary>
    /// Reads the sales kept in the company file.
    /// </summary>
    [RegisterProfiledType(typeof(ISaleEventService))]
    public class SaleEventService : Service, ISaleEventService
    {
        public SaleEventService(ICompanyFile companyFile)
            : base(companyFile)
        {
        }

        /// <summary>
        /// Null when the company file holds no sale of the id.
        /// </summary>
        public ISaleEvent GetItemById(int id)
        {
            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(true))
            {
                return (ISaleEvent)CompanyFile.RepositoryFactory.GetRepository<ISAPISaleEvent>().GetItemById(uow, id);
            }
        }
    }
}
