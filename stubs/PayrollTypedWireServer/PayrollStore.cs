// Stand-in for the payroll service's company file data: what the stand-in server is sent, kept in
// memory per kind of entity (its API interface), with record ids given on insert.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace PayrollTypedWireServer
{
    public sealed partial class PayrollStore
    {
        private readonly Dictionary<Type, SortedDictionary<int, object>> _items = new Dictionary<Type, SortedDictionary<int, object>>();
        private readonly Dictionary<Type, int> _lastIds = new Dictionary<Type, int>();
        private readonly Dictionary<Tuple<Type, int>, SortedSet<int>> _linkedEmployees = new Dictionary<Tuple<Type, int>, SortedSet<int>>();

        /// <summary>
        /// The default accounts of the company file by setting.
        /// </summary>
        public IDictionary<DefaultAccountSettingType, IDefaultAccountSetting> DefaultAccounts { get; } = new Dictionary<DefaultAccountSettingType, IDefaultAccountSetting>();

        public T Get<T>(int id) where T : class
        {
            lock (_items)
            {
                object item;
                return Items(typeof(T)).TryGetValue(id, out item) ? (T)item : null;
            }
        }

        public IList<T> All<T>() where T : class
        {
            lock (_items)
            {
                return Items(typeof(T)).Values.Cast<T>().ToList();
            }
        }

        /// <summary>
        /// Keeps a new item under the next record id of its kind (one sequence for all payroll
        /// categories) and a new unique id.
        /// </summary>
        public T Insert<T>(T item) where T : class, IBusinessObject
        {
            lock (_items)
            {
                Type sequence = item is IPayrollCategoryBase ? typeof(IPayrollCategoryBase) : typeof(T);
                int lastId;
                _lastIds.TryGetValue(sequence, out lastId);
                _lastIds[sequence] = ++lastId;
                Wire.Set(item, nameof(IBusinessObject.Id), lastId);
                Wire.Set(item, nameof(IBusinessObject.UID), Guid.NewGuid());
                Items(typeof(T)).Add(lastId, item);
                return item;
            }
        }

        /// <summary>
        /// Replaces a kept item; it keeps its unique id (clients do not send it).
        /// </summary>
        public T Update<T>(T item) where T : class, IBusinessObject
        {
            lock (_items)
            {
                T kept = Get<T>(item.Id);
                if (kept == null)
                {
                    throw new KeyNotFoundException(typeof(T).Name + " " + item.Id + " does not exist.");
                }

                Wire.Set(item, nameof(IBusinessObject.UID), kept.UID);
                Items(typeof(T))[item.Id] = item;
                return item;
            }
        }

        public bool Delete<T>(int id) where T : class
        {
            lock (_items)
            {
                _linkedEmployees.Remove(Tuple.Create(typeof(T), id));
                return Items(typeof(T)).Remove(id);
            }
        }

        /// <summary>
        /// Links and unlinks employees to an item (a payroll category) and gives the employees
        /// linked to it then.
        /// </summary>
        public int[] LinkEmployees<T>(int id, IEnumerable<int> add, IEnumerable<int> remove) where T : class
        {
            lock (_items)
            {
                SortedSet<int> employees;
                if (!_linkedEmployees.TryGetValue(Tuple.Create(typeof(T), id), out employees))
                {
                    employees = new SortedSet<int>();
                    _linkedEmployees.Add(Tuple.Create(typeof(T), id), employees);
                }

                employees.UnionWith(add ?? Enumerable.Empty<int>());
                employees.ExceptWith(remove ?? Enumerable.Empty<int>());
                return employees.ToArray();
            }
        }

        private SortedDictionary<int, object> Items(Type kind)
        {
            SortedDictionary<int, object> items;
            if (!_items.TryGetValue(kind, out items))
            {
                items = new SortedDictionary<int, object>();
                _items.Add(kind, items);
            }

            return items;
        }
    }
}
