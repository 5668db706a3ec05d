using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.API.Core
{
    public interface ICompanyFile
    {
        IApplication Application { get; }

        IProductProfile ProductProfile { get; }

        IServiceContext ServiceContext { get; }

        bool IsOnlineFile { get; }

        /// <summary>
        /// The culture that the company's documents are written in.
        /// </summary>
        ICompanyCulture Culture { get; }
    }
}
