using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.BusinessLayer;
using VALNEVIK.Brivodex.BusinessLayer.API.Repositories;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.ValidationFramework;

namespace VALNEVIK.Brivodex.Services.Core
{
    /// <summary>
    /// A service over the records of one type: callers see TItem, the repository keeps TSapi. Inserts and updates
    /// run OnInsertItem / OnUpdateItem in one unit of work, which is submitted after them.
    /// </summary>
    public abstract class BusinessObjectService<TItem, TSapi> : Service where TItem : class where TSapi : class, TItem
    {
        private IRepository<TSapi> _repository;

        protected BusinessObjectService(ICompanyFile companyFile)
            : base(companyFile)
        {
        }

        protected IRepository<TSapi> Repository => _repository ?? (_repository = CompanyFile.RepositoryFactory.GetRepository<TSapi>());

        public virtual TItem GetNewItem()
        {
            return Repository.CreateItem();
        }

        /// <summary>
        /// The stored record as it is now; null when no record has the id.
        /// </summary>
        public TItem GetItemById(int id)
        {
            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(true))
            {
                return Repository.GetItemById(uow, id);
            }
        }

        /// <summary>
        /// No business rules are registered for these items.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(TItem item)
        {
            return Enumerable.Empty<ValidationResult>();
        }

        /// <summary>
        /// The item with its new id.
        /// </summary>
        public TItem InsertItem(TItem item)
        {
            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(false))
            {
                OnInsertItem(uow, item);
                uow.SubmitChanges();
            }
            return item;
        }

        public TItem UpdateItem(TItem item)
        {
            using (IUnitOfWork uow = CompanyFile.GetNewUnitOfWork(false))
            {
                OnUpdateItem(uow, item);
                uow.SubmitChanges();
            }
            return item;
        }

        protected virtual void OnInsertItem(IDataSession ds, TItem item)
        {
            Repository.Insert((IUnitOfWork)ds, (TSapi)item);
        }

        protected virtual void OnUpdateItem(IDataSession ds, TItem item)
        {
            UpdateItemToRepository((IUnitOfWork)ds, (TSapi)item);
        }

        protected void UpdateItemToRepository(IUnitOfWork unitOfWork, TSapi item)
        {
            Repository.Update(unitOfWork, item);
        }
    }
}
