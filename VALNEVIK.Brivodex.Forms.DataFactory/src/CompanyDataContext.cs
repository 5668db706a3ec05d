/*
 * Wraps a company file as a service context. Services are created through the company file's
 * application, and company info, preferences and settings are fetched on first access and then
 * cached in fields for the life of the instance. Clone returns a new context over the same company
 * file with empty caches. Dispose only sets a flag; it releases nothing and does not stop later
 * calls.
 */
using System;
using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.Services.Entities;
using VALNEVIK.Brivodex.RF.API.Core.Models;

namespace VALNEVIK.Brivodex.Forms.DataFactory
{
    public class CompanyDataContext : IRFServiceContext, ICloneable, IDisposable
    {
        private readonly ICompanyFile _companyFile;
        private ICompany _companyInfo;

        private IIntCompanyPreferences _companyPreferences;

        private IIntCompanySettings _companySettings;

        public CompanyDataContext(ICompanyFile companyFile)
        {
            _companyFile = companyFile;
        }

        public object Clone()
        {
            return new CompanyDataContext(_companyFile);
        }

        public void Dispose()
        {
            HasDisposed = true;
        }

        public T CreateService<T>() where T : class, IServiceBase
        {
            return _companyFile.Application.CreateService<T>(_companyFile);
        }

        public ICompany CompanyInfo
        {
            get
            {
                if (_companyInfo == null)
                {
                    var svc = CreateService<ICompanyService>();
                    // Only a non-null result is cached; a null result leaves the field null, so
                    // the service is asked again on the next read.
                    _companyInfo = svc.GetCompanyById(1);
                }
                return _companyInfo;
            }
        }

        public bool HasDisposed { get; private set; }

        public IIntCompanyPreferences CompanyPreferences
        {
            // The "as" cast yields null when the returned object lacks the internal interface; the
            // cache then stays empty and the service is queried on every read.
            get { return _companyPreferences ?? (_companyPreferences = CreateService<ICompanyPreferencesService>().GetPreferences() as IIntCompanyPreferences); }
        }

        public IIntCompanySettings CompanySettings
        {
            get { return _companySettings ?? (_companySettings = CreateService<ICompanySettingsService>().GetSettings() as IIntCompanySettings); }
        }

        /// <summary>
        /// ProductProfile tolerates a null company file through ?., unlike CreateService, which
        /// dereferences _companyFile directly.
        /// </summary>
        public IProductProfile ProductProfile => _companyFile?.ProductProfile;
    }
}
