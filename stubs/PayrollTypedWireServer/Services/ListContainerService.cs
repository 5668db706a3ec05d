// Stand-in for the payroll service's lists of one kind (employment classifications, superannuation
// funds): a summary of each item kept.
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace PayrollTypedWireServer.Services
{
    public abstract class ListContainerService<TItem, TSummary, TContainer, TComposite>
        where TItem : class, IBusinessObject
        where TSummary : class
        where TContainer : class, IObjectContainer
        where TComposite : CompositeEnvelopeDtoBase<TContainer>, new()
    {
        private readonly PayrollStore _store;
        private readonly string _listProperty;
        private readonly string _nameProperty;

        /// <summary>
        /// The container holds the summaries in its list property; a summary has the item's Id and
        /// name property.
        /// </summary>
        protected ListContainerService(PayrollStore store, string listProperty, string nameProperty)
        {
            _store = store;
            _listProperty = listProperty;
            _nameProperty = nameProperty;
        }

        /// <summary>
        /// One summary per item, in record id order.
        /// </summary>
        public TComposite GetCompositeObject(IObjectSetVersion[] objectSetVersions)
        {
            TContainer container = ARLiveDynamicType<TContainer>.NewOrderedInstance();
            Wire.Set(container, _listProperty, _store.All<TItem>().Select(item =>
            {
                TSummary summary = ARLiveDynamicType<TSummary>.NewOrderedInstance();
                Wire.Set(summary, nameof(IBusinessObject.Id), item.Id);
                Wire.Set(summary, _nameProperty, Wire.Get(item, _nameProperty));
                return summary;
            }).ToArray());
            return new TComposite { ObjectContainer = container };
        }
    }
}
