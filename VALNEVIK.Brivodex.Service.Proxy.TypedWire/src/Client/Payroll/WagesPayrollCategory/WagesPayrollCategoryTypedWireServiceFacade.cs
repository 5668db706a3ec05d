/*
 * Serves wages payroll categories through a TypedWire client on top of
 * TypedWirePayrollCategoryServiceFacadeBase, which receives the company file. Item reads, inserts,
 * updates, deletes, validation and system-wage lookups go to WagesPayrollCategoryClient, which the
 * factory builds from the company file unless one is supplied. Exemption references, new system or
 * hourly items and the list queries throw the exception returned by Unsupported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Services.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.WagesPayrollCategory
{
    /// <summary>
    /// Typed-wire backed service facade for wages payroll categories.
    /// </summary>
    public sealed class WagesPayrollCategoryTypedWireServiceFacade
        : TypedWirePayrollCategoryServiceFacadeBase<IWagesPayrollCategory>,
          IWagesPayrollCategoryService
    {
        /// <summary>
        /// Every forwarded call goes through this client; the base class keeps the company file.
        /// </summary>
        private readonly WagesPayrollCategoryClient _client;

        public WagesPayrollCategoryTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, WagesPayrollCategoryClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// A public constructor that accepts a prepared client; a null client raises
        /// ArgumentNullException after the base constructor has run.
        /// </summary>
        public WagesPayrollCategoryTypedWireServiceFacade(
            ICompanyFile companyFile,
            WagesPayrollCategoryClient client)
            : base(companyFile)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public override void DeleteItem(int itemToDelete)
        {
            _client.DeleteItem(itemToDelete);
        }

        public override IWagesPayrollCategory GetNewItem()
        {
            return _client.GetNewItem();
        }

        public override IWagesPayrollCategory InsertItem(IWagesPayrollCategory item)
        {
            return _client.InsertItem(item);
        }

        public override IWagesPayrollCategory InsertItem(
            IWagesPayrollCategory item,
            out IEnumerable<IValidationResult> validationResults)
        {
            // A null mapped result becomes an empty sequence. When ShouldBlockSave judges these
            // results blocking, the method returns null while still giving the caller the results,
            // so a blocked insert reads as null plus reasons.
            var outcome = _client.InsertItemWithValidation(item);
            validationResults = outcome.ValidationResults.ApplyWire(item) ?? Enumerable.Empty<IValidationResult>();
            return TypedWireFacadeSaveSemantics.ShouldBlockSave(validationResults) ? null : outcome.SavedItem;
        }

        public IWagesPayrollCategory GetItemById(int id)
        {
            return _client.GetItemById(id);
        }

        public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type type)
        {
            if (type == null)
                throw new ArgumentNullException(nameof(type));

            // A null rule conversion becomes an empty sequence, so callers never receive null.
            return _client.GetValidationRules(type.AssemblyQualifiedName).FromWire() ?? Enumerable.Empty<IBusinessRuleDescriptor>();
        }

        public IWagesExemptPayrollCategoryRef GetNewWagesExemptPayrollCategoryRef()
        {
            throw Unsupported(nameof(GetNewWagesExemptPayrollCategoryRef));
        }

        public IWagesPayrollCategory GetSystemHourlyWages()
        {
            return _client.GetSystemHourlyWages();
        }

        public IWagesPayrollCategory GetSystemSalaryWages()
        {
            return _client.GetSystemSalaryWages();
        }

        public IWagesPayrollCategory GetNewSystemItem(bool salaryWagesPayrollCategory)
        {
            throw Unsupported(nameof(GetNewSystemItem));
        }

        public IWagesPayrollCategory GetNewHourlyWagesItem()
        {
            throw Unsupported(nameof(GetNewHourlyWagesItem));
        }

        public IEnumerable<IValidationResult> PreUpdateValidation(IWagesPayrollCategory entity)
        {
            return _client.PreUpdateValidation(entity);
        }

        /// <summary>
        /// A direct cast: an entity of another type raises InvalidCastException, while null passes
        /// the cast and goes to the client.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(object entity)
        {
            return _client.Validate((IWagesPayrollCategory)entity);
        }

        public IEnumerable<IValidationResult> Validate(object entity, string propertyName)
        {
            return _client.Validate((IWagesPayrollCategory)entity, propertyName);
        }

        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames)
        {
            return _client.Validate((IWagesPayrollCategory)entity, propertyNames);
        }

        public IWagesPayrollCategory UpdateItem(IWagesPayrollCategory item)
        {
            return _client.UpdateItem(item);
        }

        /// <summary>
        /// The list queries are not forwarded and throw the exception returned by Unsupported.
        /// </summary>
        public IEnumerable<IWagesExemptPayrollCategorySummary> GetAllAllowableExemptions()
        {
            throw Unsupported(nameof(GetAllAllowableExemptions));
        }

        public IEnumerable<IWagesPayrollCategory> GetAllHourlyWages()
        {
            throw Unsupported(nameof(GetAllHourlyWages));
        }
    }
}
