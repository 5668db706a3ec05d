using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.Core
{
    /// <summary>
    /// A service that works through other services of its company file rather than on the file's data.
    /// </summary>
    public abstract class ApplicationServiceBase : IServiceBase
    {
        protected ApplicationServiceBase(ICompanyFile companyFile)
        {
            CompanyFile = companyFile;
        }

        public ICompanyFile CompanyFile { get; }
    }
}
