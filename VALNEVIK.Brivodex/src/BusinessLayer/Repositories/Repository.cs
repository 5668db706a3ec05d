using System.Linq;
using VALNEVIK.Brivodex.BusinessLayer.API.Repositories;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.DataAccessLayer.Data;

namespace VALNEVIK.Brivodex.BusinessLayer.Repositories
{
    /// <summary>
    /// The records stored under T, new ones made as TEntity.
    /// </summary>
    public class Repository<T, TEntity> : IRepository<T> where TEntity : T, new()
    {
        public T CreateItem()
        {
            return new TEntity();
        }

        public T GetItemById(IUnitOfWork unitOfWork, int id)
        {
            return ((UnitOfWork)unitOfWork).GetItemById<T>(id);
        }

        public IQueryable<T> GetItems(IUnitOfWork unitOfWork)
        {
            return ((UnitOfWork)unitOfWork).GetItems<T>().AsQueryable();
        }

        public void Insert(IUnitOfWork unitOfWork, T item)
        {
            ((UnitOfWork)unitOfWork).Insert(item);
        }

        public void Update(IUnitOfWork unitOfWork, T item)
        {
            ((UnitOfWork)unitOfWork).Update(item);
        }

        public void Delete(IUnitOfWork unitOfWork, T item)
        {
            ((UnitOfWork)unitOfWork).Delete(item);
        }

        /// <summary>
        /// The store tracks no changes by itself: an attached item is written once it is prepared for update.
        /// </summary>
        public void Attach(IUnitOfWork unitOfWork, T item)
        {
        }

        public void PrepareItemForUpdate(IUnitOfWork unitOfWork, T item)
        {
            Update(unitOfWork, item);
        }
    }
}
