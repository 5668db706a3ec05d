using VALNEVIK.Brivodex.API.Configuration;

namespace VALNEVIK.Brivodex.API.Core
{
    public interface ICompanyFile
    {
        IApplication Application { get; }

        IProductProfile ProductProfile { get; }

        /// <summary>
        /// The culture that the company's documents are written in.
        /// </summary>
        ICompanyCulture Culture { get; }
    }
}
