/*
 * Hands out the repository for any record type T.
 */
namespace VALNEVIK.Brivodex.BusinessLayer.API.Repositories
{
    public interface IRepositoryFactory
    {
        IRepository<T> GetRepository<T>();
    }
}
