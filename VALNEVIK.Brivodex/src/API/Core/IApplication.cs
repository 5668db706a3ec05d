using System.Collections.Specialized;

namespace VALNEVIK.Brivodex.API.Core
{
    /// <summary>
    /// Creates the services of a company file.
    /// </summary>
    public interface IApplication
    {
        T CreateService<T>(ICompanyFile companyFile) where T : class, IServiceBase;

        /// <summary>
        /// The application's settings; null where the application runs without a configuration.
        /// </summary>
        NameValueCollection ConfigurationSettings { get; }
    }
}
