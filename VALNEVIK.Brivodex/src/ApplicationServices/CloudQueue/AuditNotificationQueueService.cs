using VALNEVIK.Brivodex.API.ApplicationServices.CloudQueue;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.BusinessLayer;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.CloudQueue
{
    /// <summary>
    /// Keeps the queued messages in the company file, in the order they were queued, for the sender to pick up.
    /// </summary>
    [RegisterProfiledType(typeof(IAuditNotificationQueueService))]
    public class AuditNotificationQueueService : Service, IAuditNotificationQueueService
    {
        public AuditNotificationQueueService(ICompanyFile companyFile)
            : base(companyFile)
        {
        }

        public void Enqueue(AuditNotificationMessage message)
        {
            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(false))
            {
                CompanyFile.RepositoryFactory.GetRepository<AuditNotificationMessage>().Insert(uow, message);
                uow.SubmitChanges();
            }
        }
    }
}
