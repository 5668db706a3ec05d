/*
 * A service fetching a company by its integer id.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;

namespace VALNEVIK.Brivodex.API.Services.Entities
{
    public interface ICompanyService : IServiceBase
    {
        ICompany GetCompanyById(int id);
    }
}
