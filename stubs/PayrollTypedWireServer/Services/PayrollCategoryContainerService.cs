// Stand-in for the payroll service's payroll category containers (a category's editor), shared by
// the expense, entitlement and deduction category containers.
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace PayrollTypedWireServer.Services
{
    public abstract class PayrollCategoryContainerService<TCategory, TCategories, TContainer, TComposite>
        where TCategory : class, IPayrollCategoryBase
        where TCategories : EntityService<TCategory>
        where TContainer : class, IObjectContainer
        where TComposite : CompositeEnvelopeDtoBase<TContainer>, new()
    {
        protected PayrollCategoryContainerService(PayrollStore store, TCategories categories)
        {
            Store = store;
            Categories = categories;
        }

        protected PayrollStore Store { get; }

        protected TCategories Categories { get; }

        /// <summary>
        /// Null when no such category is kept.
        /// </summary>
        public TComposite GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id)
        {
            TCategory category = Store.Get<TCategory>(id);
            return category == null ? null : new TComposite { ObjectContainer = Container(category, null) };
        }

        public TComposite GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions)
        {
            return new TComposite { ObjectContainer = Container(Categories.GetNewItem(), null) };
        }

        /// <summary>
        /// Null when the category's rules stop the save.
        /// </summary>
        public TContainer ProcessContainer(TContainer container)
        {
            IValidationResult[] results;
            return Process(container, out results);
        }

        /// <summary>
        /// Saves the sent container's category; the container of the saved category, null when
        /// the category's rules stop the save.
        /// </summary>
        protected TContainer Process(TContainer sent, out IValidationResult[] results)
        {
            TCategory saved = Categories.Save(Category(sent), out results);
            return saved == null ? null : Container(saved, sent);
        }

        protected abstract TCategory Category(TContainer container);

        /// <summary>
        /// The container of a category; the sent container (null when none) links and unlinks
        /// employees.
        /// </summary>
        protected abstract TContainer Container(TCategory category, TContainer sent);
    }
}
