using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.AuditHistory;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.Services.API.EntityServices;

namespace VALNEVIK.Brivodex.BusinessLayer.Core
{
    /// <summary>
    /// Keeps the audit history in the company file.
    /// </summary>
    [RegisterProfiledType(typeof(ISAPIAuditHistoryService))]
    public class AuditHistoryService : Service, ISAPIAuditHistoryService
    {
        public AuditHistoryService(ICompanyFile companyFile)
            : base(companyFile)
        {
        }

        /// <summary>
        /// Stores the details under the audit id in the caller's unit of work and submits it.
        /// </summary>
        public IEnumerable<IAuditHistoryDetails> AddAuditHistoryDetails(IUnitOfWork unitOfWork, IAuditHistoryDetails auditHistoryDetails, Guid auditId)
        {
            auditHistoryDetails.UID = auditId;
            CompanyFile.RepositoryFactory.GetRepository<IAuditHistoryDetails>().Insert(unitOfWork, auditHistoryDetails);
            unitOfWork.SubmitChanges();
            return new[] { auditHistoryDetails };
        }
    }
}
