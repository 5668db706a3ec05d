using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.BusinessLayer.Framework.Core
{
    /// <summary>
    /// A company file over a plain in-memory store: its records kept by id under the type they are saved as.
    /// </summary>
    public class CompanyFile : ICompanyFile
    {
        private readonly Dictionary<(Type, int), object> _records = new Dictionary<(Type, int), object>();

        public CompanyFile(IApplication application, IProductProfile productProfile)
        {
            Application = application;
            ProductProfile = productProfile;
        }

        public IApplication Application { get; }

        public IProductProfile ProductProfile { get; }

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
