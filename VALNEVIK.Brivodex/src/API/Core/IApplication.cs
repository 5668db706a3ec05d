namespace VALNEVIK.Brivodex.API.Core
{
    /// <summary>
    /// Creates the services of a company file.
    /// </summary>
    public interface IApplication
    {
        T CreateService<T>(ICompanyFile companyFile) where T : class, IServiceBase;
    }
}
