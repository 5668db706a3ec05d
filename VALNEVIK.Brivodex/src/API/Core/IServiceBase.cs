/*
 * Marker that every service built through IApplication.CreateService must implement.
 */
namespace VALNEVIK.Brivodex.API.Core
{
    public interface IServiceBase
    {
    }
}
