using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.API.Core
{
    public interface ICompanyFile
    {
        IApplication Application { get; }
        IServiceContext ServiceContext { get; }
        bool IsOnlineFile { get; }
    }
}
