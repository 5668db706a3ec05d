/*
 * A service returning the company preferences through one getter.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;

namespace VALNEVIK.Brivodex.API.Services.Core
{
    public interface ICompanyPreferencesService : IServiceBase
    {
        ICompanyPreferences GetPreferences();
    }
}
