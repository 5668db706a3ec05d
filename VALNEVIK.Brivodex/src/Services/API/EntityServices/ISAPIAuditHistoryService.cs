/*
 * Stores audit history details under an audit id inside the caller's unit of work and returns the
 * details in the form they were stored.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.AuditHistory;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;

namespace VALNEVIK.Brivodex.Services.API.EntityServices
{
    public interface ISAPIAuditHistoryService : IServiceBase
    {
        /// <summary>
        /// The details as stored.
        /// </summary>
        IEnumerable<IAuditHistoryDetails> AddAuditHistoryDetails(IUnitOfWork unitOfWork, IAuditHistoryDetails auditHistoryDetails, Guid auditId);
    }
}
