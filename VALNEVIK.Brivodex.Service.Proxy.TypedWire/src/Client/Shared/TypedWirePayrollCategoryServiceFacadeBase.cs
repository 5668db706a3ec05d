/*
 * Base class for payroll category services that implements the business object service interface
 * by throwing NotSupportedException from almost every member. The only member without a throwing
 * body is the abstract DeleteItem(int), which each derived class must implement. DeleteItem with
 * validation results, GetNewItem and both InsertItem overloads are virtual and can be overridden;
 * the remaining members are not virtual and always throw. The company file passed to the
 * constructor is kept for the life of the instance and also supplies Application.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared
{
    /// <summary>
    /// Payroll category service facade base.
    /// Unsupported members fail explicitly instead of pretending to work.
    /// </summary>
    public abstract class TypedWirePayrollCategoryServiceFacadeBase<TCategory>
        : IBusinessObjectService<TCategory>
        where TCategory : class, IAggregateRoot
    {
        protected TypedWirePayrollCategoryServiceFacadeBase(ICompanyFile companyFile)
        {
            // A null company file is rejected here, so CompanyFile and Application can dereference
            // it without further checks.
            CompanyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
        }

        /// <summary>
        /// Read through CompanyFile on every access rather than cached.
        /// </summary>
        public IApplication Application => CompanyFile.Application;

        public ICompanyFile CompanyFile { get; }

        /// <summary>
        /// Throws before assigning the out parameter, which compiles because the method never
        /// returns normally.
        /// </summary>
        public virtual bool DeleteItem(int itemToDelete, out IEnumerable<IValidationResult> results)
        {
            throw Unsupported(nameof(DeleteItem));
        }

        /// <summary>
        /// Not virtual, unlike DeleteItem with results, GetNewItem and InsertItem, so a derived
        /// class cannot override it.
        /// </summary>
        public bool ItemExists(int id)
        {
            throw Unsupported(nameof(ItemExists));
        }

        public bool ItemExists(IDataSession dataSession, int id)
        {
            throw Unsupported(nameof(ItemExists));
        }

        public int ItemCount()
        {
            throw Unsupported(nameof(ItemCount));
        }

        public virtual TCategory GetNewItem()
        {
            throw Unsupported(nameof(GetNewItem));
        }

        public IEnumerable<TCategory> GetAllItems()
        {
            throw Unsupported(nameof(GetAllItems));
        }

        public IEnumerable<TCategory> GetMultipleItemsById(IEnumerable<int> ids)
        {
            throw Unsupported(nameof(GetMultipleItemsById));
        }

        public TCategory GetItemById(int id)
        {
            throw Unsupported(nameof(GetItemById));
        }

        public bool DeleteItems(IEnumerable<int> items)
        {
            throw Unsupported(nameof(DeleteItems));
        }

        public bool DeleteItems(IEnumerable<int> items, out IEnumerable<IValidationResult> validationResults)
        {
            throw Unsupported(nameof(DeleteItems));
        }

        public virtual TCategory InsertItem(TCategory item)
        {
            throw Unsupported(nameof(InsertItem));
        }

        public virtual TCategory InsertItem(TCategory item, out IEnumerable<IValidationResult> validationResults)
        {
            throw Unsupported(nameof(InsertItem));
        }

        public IEnumerable<TCategory> InsertItems(IEnumerable<TCategory> items)
        {
            throw Unsupported(nameof(InsertItems));
        }

        public IEnumerable<TCategory> InsertItems(IEnumerable<TCategory> items, out IEnumerable<IValidationResult> validationResults)
        {
            throw Unsupported(nameof(InsertItems));
        }

        public TCategory UpdateItem(TCategory item)
        {
            throw Unsupported(nameof(UpdateItem));
        }

        public TCategory UpdateItem(TCategory item, out IEnumerable<IValidationResult> validationResults)
        {
            throw Unsupported(nameof(UpdateItem));
        }

        public IEnumerable<TCategory> UpdateItems(IEnumerable<TCategory> items)
        {
            throw Unsupported(nameof(UpdateItems));
        }

        public IEnumerable<TCategory> UpdateItems(IEnumerable<TCategory> items, out IEnumerable<IValidationResult> validationResults)
        {
            throw Unsupported(nameof(UpdateItems));
        }

        public IEnumerable<IValidationResult> Validate(object entity)
        {
            throw Unsupported(nameof(Validate));
        }

        public IEnumerable<IValidationResult> Validate(object entity, string propertyName)
        {
            throw Unsupported(nameof(Validate));
        }

        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames)
        {
            throw Unsupported(nameof(Validate));
        }

        public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type type)
        {
            throw Unsupported(nameof(GetValidationRules));
        }

        /// <summary>
        /// The one member every derived facade must provide. Unlike the virtual overload above, it
        /// returns no validation results.
        /// </summary>
        public abstract void DeleteItem(int itemToDelete);

        /// <summary>
        /// Returns the exception instead of throwing it, so callers write throw Unsupported(...),
        /// which lets members with return values or out parameters compile. The message names only
        /// the member, so overloads sharing a name produce the same text.
        /// </summary>
        protected static NotSupportedException Unsupported(string memberName)
        {
            return new NotSupportedException(
                "'" + memberName + "' is not available on this TypedWire payroll category facade.");
        }
    }
}
