/*
 * Typed-wire client for reading, writing, deleting and validating employment classifications. Each
 * method gets a channel for IEmploymentClassificationTypedWireService from the injected factory.
 * Each method that sends an entity first converts it with
 * EmploymentClassificationClientAdapter.ToWire, which leaves out UID. A null collection from the
 * service is replaced by an empty one. Validation results are passed through
 * ValidationResultContractAdapter.ApplyWire together with the caller's domain object and the
 * requested property names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EmploymentClassification
{
    public sealed class EmploymentClassificationClient
    {
        private readonly IChannelFactory _channelFactory;

        public EmploymentClassificationClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Convenience constructor that builds a PayrollChannelFactory for the
        /// IEmploymentClassificationTypedWireService contract.
        /// </summary>
        public EmploymentClassificationClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(IEmploymentClassificationTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public IEmploymentClassification GetNewItem()
        {
            var svc = _channelFactory.CreateChannel<IEmploymentClassificationTypedWireService>();
            return svc.GetNewItem();
        }

        public IEmploymentClassification GetItemById(int id)
        {
            var svc = _channelFactory.CreateChannel<IEmploymentClassificationTypedWireService>();
            return svc.GetItemById(id);
        }

        public IEnumerable<IEmploymentClassification> GetAllItems()
        {
            var svc = _channelFactory.CreateChannel<IEmploymentClassificationTypedWireService>();
            // A null result from the service becomes an empty sequence, so callers can enumerate
            // without a null check.
            return svc.GetAllItems() ?? Enumerable.Empty<IEmploymentClassification>();
        }

        public IEmploymentClassification InsertItem(IEmploymentClassification item)
        {
            // A null item throws before any channel is created. The WithValidation variants below
            // send the same wire form but return a ValidationOutcomeDto instead of the saved
            // entity.
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            var svc = _channelFactory.CreateChannel<IEmploymentClassificationTypedWireService>();
            return svc.InsertItem(EmploymentClassificationClientAdapter.ToWire(item));
        }

        public ValidationOutcomeDto InsertItemWithValidation(IEmploymentClassification item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            var svc = _channelFactory.CreateChannel<IEmploymentClassificationTypedWireService>();
            return svc.InsertItemWithValidation(EmploymentClassificationClientAdapter.ToWire(item));
        }

        /// <summary>
        /// Same flow as InsertItem: null check, then the wire copy is sent and the service's entity
        /// is returned.
        /// </summary>
        public IEmploymentClassification UpdateItem(IEmploymentClassification item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            var svc = _channelFactory.CreateChannel<IEmploymentClassificationTypedWireService>();
            return svc.UpdateItem(EmploymentClassificationClientAdapter.ToWire(item));
        }

        public ValidationOutcomeDto UpdateItemWithValidation(IEmploymentClassification item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            var svc = _channelFactory.CreateChannel<IEmploymentClassificationTypedWireService>();
            return svc.UpdateItemWithValidation(EmploymentClassificationClientAdapter.ToWire(item));
        }

        /// <summary>
        /// Takes the identifier of the item to delete, not the item itself, and returns nothing.
        /// DeleteItemWithValidation returns the service's ValidationOutcomeDto instead.
        /// </summary>
        public void DeleteItem(int itemToDelete)
        {
            var svc = _channelFactory.CreateChannel<IEmploymentClassificationTypedWireService>();
            svc.DeleteItem(itemToDelete);
        }

        public ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete)
        {
            var svc = _channelFactory.CreateChannel<IEmploymentClassificationTypedWireService>();
            return svc.DeleteItemWithValidation(itemToDelete);
        }

        public IEnumerable<IValidationResult> Validate(object entity)
        {
            // Passing null property names selects the whole-object service overload in the method
            // below.
            return Validate(entity, propertyNames: null);
        }

        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames)
        {
            // The entity must be an IEmploymentClassification. Any other type, and also null,
            // fails the pattern match and throws ArgumentException before a channel is created.
            if (!(entity is IEmploymentClassification domain))
            {
                throw new ArgumentException(
                    "Typed employment classification validation requires an IEmploymentClassification instance.",
                    nameof(entity));
            }

            var svc = _channelFactory.CreateChannel<IEmploymentClassificationTypedWireService>();
            var wire = EmploymentClassificationClientAdapter.ToWire(domain);
            // A null propertyNames calls the service overload without a property list; otherwise
            // the list is passed on as given.
            var results = propertyNames == null
                ? svc.Validate(wire)
                : svc.Validate(wire, propertyNames);
            // Results are mapped back with the original domain object rather than the wire copy,
            // and with the same propertyNames, which may be null.
            return ValidationResultContractAdapter.ApplyWire(results, domain, propertyNames);
        }

        /// <summary>
        /// Single-property form. The service receives the name directly, while ApplyWire receives
        /// it wrapped in a one-element array; for example, propertyName becomes new[] {
        /// propertyName }.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(object entity, string propertyName)
        {
            if (!(entity is IEmploymentClassification domain))
            {
                throw new ArgumentException(
                    "Typed employment classification validation requires an IEmploymentClassification instance.",
                    nameof(entity));
            }

            var svc = _channelFactory.CreateChannel<IEmploymentClassificationTypedWireService>();
            var wire = EmploymentClassificationClientAdapter.ToWire(domain);
            var results = svc.Validate(wire, propertyName);
            return ValidationResultContractAdapter.ApplyWire(
                results,
                domain,
                new[] { propertyName });
        }

        public IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName)
        {
            var svc = _channelFactory.CreateChannel<IEmploymentClassificationTypedWireService>();
            // A null rule array from the service becomes an empty array.
            return svc.GetValidationRules(objectTypeAssemblyQualifiedName) ?? Array.Empty<IBusinessRuleDescriptor>();
        }
    }
}
