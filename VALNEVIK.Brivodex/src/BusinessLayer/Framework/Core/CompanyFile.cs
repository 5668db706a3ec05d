using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.BusinessLayer.Framework.Core
{
    /// <summary>
    /// A company file over a plain in-memory store: its records kept by id under the type they are saved as.
    /// It is its own service context: local, on a network server (ServerName, Port) or online (CloudServiceAddress).
    /// </summary>
    public class CompanyFile : ICompanyFile, ICloudContext, INetworkContext
    {
        private readonly Dictionary<(Type, int), object> _records = new Dictionary<(Type, int), object>();

        public CompanyFile(IApplication application, IProductProfile productProfile)
        {
            Application = application;
            ProductProfile = productProfile;
        }

        public IApplication Application { get; }

        public IProductProfile ProductProfile { get; }

        public IServiceContext ServiceContext => this;

        public TierMode Mode { get; set; }

        public bool IsOnlineFile { get; set; }

        public Uri CloudServiceAddress { get; set; }

        public string ServerName { get; set; }

        public int Port { get; set; }

        /// <summary>
        /// Null when no record of the type has the id.
        /// </summary>
        public T GetRecord<T>(int id) where T : class
        {
            object record;
            return _records.TryGetValue((typeof(T), id), out record) ? (T)record : null;
        }

        public void SaveRecord<T>(int id, T record) where T : class
        {
            _records[(typeof(T), id)] = record;
        }
    }
}
