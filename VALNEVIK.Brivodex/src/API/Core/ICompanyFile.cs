using VALNEVIK.Brivodex.API.Configuration;

namespace VALNEVIK.Brivodex.API.Core
{
    public interface ICompanyFile
    {
        IApplication Application { get; }

        IProductProfile ProductProfile { get; }
    }
}
