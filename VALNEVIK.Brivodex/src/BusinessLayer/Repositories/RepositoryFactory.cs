/*
 * Hands out the repository for a record type, keyed by the interface its records are stored under.
 * Each factory builds one repository per type up front, so repeated calls for a type return the
 * same instance. The repositories keep no state and act through the unit of work passed to each
 * call.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ApplicationServices.CloudQueue;
using VALNEVIK.Brivodex.API.ApplicationServices.FormAppendix;
using VALNEVIK.Brivodex.API.AuditHistory;
using VALNEVIK.Brivodex.BusinessLayer.API.Repositories;
using VALNEVIK.Brivodex.BusinessLayer.Entities;
using VALNEVIK.Brivodex.BusinessLayer.Utilities.AuditHistory;
using VALNEVIK.Brivodex.Services.API.Entities;
using VALNEVIK.Brivodex.Services.API.Events;
using VALNEVIK.Brivodex.Services.API.OrderQuotes;

namespace VALNEVIK.Brivodex.BusinessLayer.Repositories
{
    /// <summary>
    /// One repository per record type that the services keep in a company file.
    /// </summary>
    public class RepositoryFactory : IRepositoryFactory
    {
        /// <summary>
        /// Each value must implement IRepository of its key, or the cast in GetRepository fails;
        /// AuditNotificationMessage is both its own key and its entity.
        /// </summary>
        private readonly Dictionary<Type, object> _repositories = new Dictionary<Type, object>
        {
            { typeof(ISAPISaleEvent), new Repository<ISAPISaleEvent, SaleEvent>() },
            { typeof(ISAPISaleQuote), new Repository<ISAPISaleQuote, SaleQuote>() },
            { typeof(ISAPIPurchaseEvent), new Repository<ISAPIPurchaseEvent, PurchaseEvent>() },
            { typeof(ISAPIPurchaseOrder), new Repository<ISAPIPurchaseOrder, PurchaseOrder>() },
            { typeof(ISAPICard), new Repository<ISAPICard, Card>() },
            { typeof(ISAPICompanyImages), new CompanyImagesRepository() },
            { typeof(ISAPIFormTemplateSettings), new FormTemplateSettingsRepository() },
            { typeof(ISAPIFormPaymentSettings), new FormPaymentSettingsRepository() },
            { typeof(IFormAppendixData), new Repository<IFormAppendixData, FormAppendixData>() },
            { typeof(IAuditHistoryDetails), new Repository<IAuditHistoryDetails, AuditHistoryDetails>() },
            { typeof(AuditNotificationMessage), new Repository<AuditNotificationMessage, AuditNotificationMessage>() },
        };

        public IRepository<T> GetRepository<T>()
        {
            object repository;
            // Lookup is by exact type: asking by an entity class such as SaleEvent rather than
            // ISAPISaleEvent finds nothing and throws.
            if (!_repositories.TryGetValue(typeof(T), out repository))
            {
                throw new NotSupportedException("No repository keeps records of " + typeof(T).FullName + ".");
            }
            return (IRepository<T>)repository;
        }
    }
}
