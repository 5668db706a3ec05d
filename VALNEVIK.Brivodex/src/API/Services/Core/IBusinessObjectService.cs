/*
 * Generic service for business objects of type T, keyed by integer ids: fetch, create, insert,
 * update, delete, existence checks, counting and validation; most write and delete calls come in
 * pairs, one plain and one reporting validation results through an out parameter.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.API.Services.Core
{
    public interface IBusinessObjectService<T> : IService
    {
        /// <summary>
        /// Fetches one item by its integer id.
        /// </summary>
        T GetItemById(int id);
        /// <summary>
        /// Gives a new item of T that is not yet inserted.
        /// </summary>
        T GetNewItem();
        IEnumerable<T> GetAllItems();
        /// <summary>
        /// Fetches a batch of items for a set of ids.
        /// </summary>
        IEnumerable<T> GetMultipleItemsById(IEnumerable<int> ids);
        T InsertItem(T item);
        /// <summary>
        /// Same insert, but also hands validation results back through the out parameter.
        /// </summary>
        T InsertItem(T item, out IEnumerable<IValidationResult> validationResults);
        IEnumerable<T> InsertItems(IEnumerable<T> items);
        IEnumerable<T> InsertItems(IEnumerable<T> items, out IEnumerable<IValidationResult> validationResults);
        T UpdateItem(T item);
        T UpdateItem(T item, out IEnumerable<IValidationResult> validationResults);
        IEnumerable<T> UpdateItems(IEnumerable<T> items);
        IEnumerable<T> UpdateItems(IEnumerable<T> items, out IEnumerable<IValidationResult> validationResults);
        /// <summary>
        /// Returns nothing; the out overload below reports success as a bool plus validation
        /// results.
        /// </summary>
        void DeleteItem(int itemToDelete);
        bool DeleteItem(int itemToDelete, out IEnumerable<IValidationResult> results);
        /// <summary>
        /// Deletes by ids, returning a bool, with no results channel.
        /// </summary>
        bool DeleteItems(IEnumerable<int> items);
        bool DeleteItems(IEnumerable<int> items, out IEnumerable<IValidationResult> validationResults);
        bool ItemExists(int id);
        /// <summary>
        /// Checks existence within a data session passed in by the caller.
        /// </summary>
        bool ItemExists(IDataSession dataSession, int id);
        int ItemCount();
        /// <summary>
        /// Validates a whole entity, typed as object, not T.
        /// </summary>
        IEnumerable<IValidationResult> Validate(object entity);
        /// <summary>
        /// Validates only the one named property of the entity.
        /// </summary>
        IEnumerable<IValidationResult> Validate(object entity, string propertyName);
        IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames);
        /// <summary>
        /// Lists the business rule descriptors that apply to a given type.
        /// </summary>
        IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type type);
    }
}
