using System.Linq;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;

namespace VALNEVIK.Brivodex.BusinessLayer.API.Repositories
{
    /// <summary>
    /// The records of one type in a company file. Writes take effect when the unit of work is submitted.
    /// </summary>
    public interface IRepository<T>
    {
        T CreateItem();

        /// <summary>
        /// Null when no record has the id.
        /// </summary>
        T GetItemById(IUnitOfWork unitOfWork, int id);

        IQueryable<T> GetItems(IUnitOfWork unitOfWork);

        /// <summary>
        /// Gives the item its id at once.
        /// </summary>
        void Insert(IUnitOfWork unitOfWork, T item);

        void Update(IUnitOfWork unitOfWork, T item);

        void Delete(IUnitOfWork unitOfWork, T item);

        void Attach(IUnitOfWork unitOfWork, T item);

        void PrepareItemForUpdate(IUnitOfWork unitOfWork, T item);
    }
}
