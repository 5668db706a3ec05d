using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.BusinessLayer.API.Repositories;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;

namespace VALNEVIK.Brivodex.Services.API.Core
{
    /// <summary>
    /// A company file as the services use it: sessions over its data and the repositories of its records.
    /// </summary>
    public interface ISAPICompanyFile : ICompanyFile
    {
        IUnitOfWork GetNewUnitOfWork(bool readOnly = false);

        IRepositoryFactory RepositoryFactory { get; }
    }
}
