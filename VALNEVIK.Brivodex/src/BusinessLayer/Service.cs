using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Services.API.Core;

namespace VALNEVIK.Brivodex.BusinessLayer
{
    /// <summary>
    /// A service over the data of its company file.
    /// </summary>
    public abstract class Service : IServiceBase
    {
        protected Service(ICompanyFile companyFile)
        {
            CompanyFile = (ISAPICompanyFile)companyFile;
        }

        public ISAPICompanyFile CompanyFile { get; }
    }
}
