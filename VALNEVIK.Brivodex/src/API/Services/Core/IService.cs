/*
 * Base service giving access to the application and company file.
 */
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Services.Core
{
    public interface IService : IServiceBase
    {
        IApplication Application { get; }
        ICompanyFile CompanyFile { get; }
    }
}
