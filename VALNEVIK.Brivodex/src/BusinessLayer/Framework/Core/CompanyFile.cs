using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Utilities.ServiceContext;
using VALNEVIK.Brivodex.BusinessLayer.API.Repositories;
using VALNEVIK.Brivodex.BusinessLayer.Repositories;
using VALNEVIK.Brivodex.DataAccessLayer.Data;
using VALNEVIK.Brivodex.Services.API.Core;

namespace VALNEVIK.Brivodex.BusinessLayer.Framework.Core
{
    /// <summary>
    /// A company file over a plain in-memory store: its records kept by id under the type they are saved as.
    /// It is its own service context: local, on a network server (ServerName, Port) or online (CloudServiceAddress).
    /// </summary>
    public class CompanyFile : ISAPICompanyFile, ICloudContext, INetworkContext
    {
        private readonly Dictionary<(Type, int), object> _records = new Dictionary<(Type, int), object>();
        private readonly Dictionary<Type, int> _lastIds = new Dictionary<Type, int>();

        public CompanyFile(IApplication application, IProductProfile productProfile)
        {
            Application = application;
            ProductProfile = productProfile;
            Culture = new CompanyCulture(productProfile);
            RepositoryFactory = new RepositoryFactory();
        }

        public IApplication Application { get; }

        public IProductProfile ProductProfile { get; }

        public IServiceContext ServiceContext => this;

        public TierMode Mode { get; set; }

        public bool IsOnlineFile { get; set; }

        public Uri CloudServiceAddress { get; set; }

        public string ServerName { get; set; }

        public int Port { get; set; }

        public ICompanyCulture Culture { get; }

        public IRepositoryFactory RepositoryFactory { get; }

        public IUnitOfWork GetNewUnitOfWork(bool readOnly = false)
        {
            return new UnitOfWork(this);
        }

        /// <summary>
        /// Null when no record of the type has the id.
        /// </summary>
        public T GetRecord<T>(int id) where T : class
        {
            return (T)GetRecord(typeof(T), id);
        }

        public void SaveRecord<T>(int id, T record) where T : class
        {
            SaveRecord(typeof(T), id, record);
        }

        internal object GetRecord(Type type, int id)
        {
            object record;
            return _records.TryGetValue((type, id), out record) ? record : null;
        }

        internal IEnumerable<object> GetRecords(Type type)
        {
            return _records.Where(r => r.Key.Item1 == type).OrderBy(r => r.Key.Item2).Select(r => r.Value).ToList();
        }

        internal void SaveRecord(Type type, int id, object record)
        {
            _records[(type, id)] = record;
        }

        internal void DeleteRecord(Type type, int id)
        {
            _records.Remove((type, id));
        }

        /// <summary>
        /// Above every stored id and every id given out before, so an id is never given twice.
        /// </summary>
        internal int GetNextId(Type type)
        {
            int lastId;
            _lastIds.TryGetValue(type, out lastId);
            int maxId = _records.Keys.Where(k => k.Item1 == type).Select(k => k.Item2).DefaultIfEmpty(0).Max();
            return _lastIds[type] = Math.Max(lastId, maxId) + 1;
        }
    }
}
