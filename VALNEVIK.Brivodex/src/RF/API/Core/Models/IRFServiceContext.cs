using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;

namespace VALNEVIK.Brivodex.RF.API.Core.Models
{
    /// <summary>
    /// The company data that the report and form engine reads, and the company file's services it reads records through.
    /// </summary>
    public interface IRFServiceContext
    {
        ICompany CompanyInfo { get; }

        T CreateService<T>() where T : class, IServiceBase;
    }
}
