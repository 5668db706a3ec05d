// Stand-in for the payroll service's entity operations: get, new, insert, update, delete, quick add
// and validation of one kind of entity over the in-memory store, shared by the contract classes.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace PayrollTypedWireServer
{
    public abstract class EntityService<T> where T : class, IBusinessObject
    {
        private readonly string _nameProperty;

        protected EntityService(PayrollStore store, string nameProperty = "Name")
        {
            Store = store;
            _nameProperty = nameProperty;
        }

        protected PayrollStore Store { get; }

        public T GetNewItem()
        {
            return ARLiveDynamicType<T>.NewOrderedInstance();
        }

        /// <summary>
        /// Quick add: a new item of that name.
        /// </summary>
        public T GetNewItem(string name)
        {
            T item = GetNewItem();
            Wire.Set(item, _nameProperty, name);
            return item;
        }

        public T GetItemById(int id)
        {
            return Store.Get<T>(id);
        }

        public T[] GetAllItems()
        {
            return Store.All<T>().ToArray();
        }

        public T InsertItem(T item)
        {
            PayrollRules.Check(Rules(item));
            return Store.Insert(item);
        }

        /// <summary>
        /// Quick add: inserts as a new item; the rules' fault when they stop it.
        /// </summary>
        public T Insert(T entity)
        {
            Wire.Set(entity, nameof(IBusinessObject.Id), 0);
            return InsertItem(entity);
        }

        public T UpdateItem(T item)
        {
            PayrollRules.Check(Rules(item));
            return Store.Update(item);
        }

        public void DeleteItem(int itemToDelete)
        {
            PayrollRules.Check(DeleteRules(itemToDelete));
            Store.Delete<T>(itemToDelete);
        }

        public IValidationResult[] Validate(T item)
        {
            return Rules(item).ToArray();
        }

        public IValidationResult[] Validate(T item, string property)
        {
            return PayrollRules.Only(Rules(item), new[] { property });
        }

        public IValidationResult[] Validate(T item, IEnumerable<string> propertyNames)
        {
            return PayrollRules.Only(Rules(item), propertyNames);
        }

        /// <summary>
        /// The rules of this kind when the named type is its interface or one it derives from.
        /// </summary>
        public IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName)
        {
            Type type = objectTypeAssemblyQualifiedName == null ? null : Type.GetType(objectTypeAssemblyQualifiedName, false);
            return type != null && type.IsAssignableFrom(typeof(T)) ? RuleDescriptors().ToArray() : new IBusinessRuleDescriptor[0];
        }

        /// <summary>
        /// Inserts a new item (record id 0) or updates a kept one unless the results stop it; null
        /// when they do.
        /// </summary>
        public T Save(T item, out IValidationResult[] results)
        {
            results = Validate(item);
            if (PayrollRules.Blocks(results))
            {
                return null;
            }

            return item.Id == 0 ? Store.Insert(item) : Store.Update(item);
        }

        public bool Delete(int itemToDelete, out IValidationResult[] results)
        {
            results = DeleteRules(itemToDelete).ToArray();
            return !PayrollRules.Blocks(results) && Store.Delete<T>(itemToDelete);
        }

        public virtual IEnumerable<IBusinessRuleDescriptor> RuleDescriptors()
        {
            return PayrollRules.NameRules(typeof(T), _nameProperty);
        }

        protected virtual IEnumerable<IValidationResult> Rules(T item)
        {
            return PayrollRules.Name(Store, item, _nameProperty);
        }

        protected virtual IEnumerable<IValidationResult> DeleteRules(int itemToDelete)
        {
            if (Store.Get<T>(itemToDelete) == null)
            {
                yield return PayrollRules.Result(Severity.Error, nameof(IBusinessObject.Id), "NotFound");
            }
        }
    }
}
