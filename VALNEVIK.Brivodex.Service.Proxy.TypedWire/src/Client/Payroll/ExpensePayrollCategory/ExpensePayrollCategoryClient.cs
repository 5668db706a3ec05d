/*
 * Sends expense payroll category calls to a typed-wire payroll service and converts category
 * objects to and from their wire form on the way. ExpensePayrollCategoryClient handles single
 * categories and ExpensePayrollCategoryContainerClient handles the container service. Both hold
 * only a channel factory and request a channel from it inside each method.
 * ExpensePayrollCategoryClientAdapter builds the wire copies. It copies plain properties in one
 * pass and rebuilds the reference properties separately, and FromWire puts the UID back in. The
 * two static factories build a client from a company file and require it to have an Application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ExpensePayrollCategory;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;
using ServiceModelChannelFactory = VALNEVIK.Brivodex.ServiceModel.Proxy.IChannelFactory;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.ExpensePayrollCategory
{
    /// <summary>
    /// Each method requests its own channel, so the client keeps no state between calls other than
    /// the factory.
    /// </summary>
    public sealed class ExpensePayrollCategoryClient
    {
        private readonly ServiceModelChannelFactory _channelFactory;

        /// <summary>
        /// Takes a ready channel factory directly, which lets callers supply their own factory
        /// instead of one built from an address.
        /// </summary>
        public ExpensePayrollCategoryClient(ServiceModelChannelFactory channelFactory)
        {
            if (channelFactory == null) throw new ArgumentNullException("channelFactory");
            _channelFactory = channelFactory;
        }

        /// <summary>
        /// Builds a PayrollChannelFactory bound to the IExpensePayrollCategoryTypedWireService
        /// contract type.
        /// </summary>
        public ExpensePayrollCategoryClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                   webServicesBaseAddress,
                   typeof(IExpensePayrollCategoryTypedWireService),
                   serviceContext,
                   configurationHelper))
        {
        }

        /// <summary>
        /// The service result goes through FromWire, so a null result from the service comes back
        /// as null.
        /// </summary>
        public IExpensePayrollCategory GetItemById(int id)
        {
            IExpensePayrollCategory contract = _channelFactory
                .CreateChannel<IExpensePayrollCategoryTypedWireService>()
                .GetItemById(id);
            return ExpensePayrollCategoryClientAdapter.FromWire(contract);
        }

        public void DeleteItem(int itemToDelete)
        {
            _channelFactory
                .CreateChannel<IExpensePayrollCategoryTypedWireService>()
                .DeleteItem(itemToDelete);
        }

        /// <summary>
        /// Returns the service's validation outcome unchanged, without adapting it.
        /// </summary>
        public ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete)
        {
            return _channelFactory
                .CreateChannel<IExpensePayrollCategoryTypedWireService>()
                .DeleteItemWithValidation(itemToDelete);
        }

        public IEnumerable<IValidationResult> Validate(object entity)
        {
            // The cast picks the list overload, and a null list makes it use the whole-object
            // validation call.
            return Validate(entity, (IEnumerable<string>)null);
        }

        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames)
        {
            // Any object that is not an IExpensePayrollCategory throws ArgumentException, and so
            // does null.
            IExpensePayrollCategory category = entity as IExpensePayrollCategory;
            if (category == null)
            {
                throw new ArgumentException(
                    "Typed category validation requires an IExpensePayrollCategory instance.",
                    "entity");
            }

            IExpensePayrollCategoryTypedWireService channel = _channelFactory
                .CreateChannel<IExpensePayrollCategoryTypedWireService>();
            // The service receives a new wire copy without UID rather than the caller's object.
            IExpensePayrollCategory wire = ExpensePayrollCategoryClientAdapter.ToWire(category);

            IEnumerable<IValidationResult> results = propertyNames == null
                ? channel.Validate(wire)
                : channel.Validate(wire, propertyNames);

            // The results are adapted against the caller's original category, not the wire copy.
            return ValidationResultContractAdapter.ApplyWire(results, category, propertyNames);
        }

        public IEnumerable<IValidationResult> Validate(object entity, string propertyName)
        {
            IExpensePayrollCategory category = entity as IExpensePayrollCategory;
            if (category == null)
            {
                throw new ArgumentException(
                    "Typed expense payroll category validation requires an IExpensePayrollCategory instance.",
                    "entity");
            }

            // Uses the single-name service call.
            IEnumerable<IValidationResult> results = _channelFactory
                .CreateChannel<IExpensePayrollCategoryTypedWireService>()
                .Validate(ExpensePayrollCategoryClientAdapter.ToWire(category), propertyName);

            // Wraps the name in a one-element array so that the same adapter as the list overload
            // can be used.
            return ValidationResultContractAdapter.ApplyWire(results, category, new[] { propertyName });
        }

        /// <summary>
        /// This method and the next two return new reference objects exactly as the service sends
        /// them, with no adapter step.
        /// </summary>
        public IExpenseCalculationBasisPayrollCategoryRef GetNewExpenseCalculationBasisPayrollCategoryRef()
        {
            return _channelFactory
                .CreateChannel<IExpensePayrollCategoryTypedWireService>()
                .GetNewExpenseCalculationBasisPayrollCategoryRef();
        }

        public IExpenseLimitPayrollCategoryRef GetNewExpenseLimitPayrollCategoryRef()
        {
            return _channelFactory
                .CreateChannel<IExpensePayrollCategoryTypedWireService>()
                .GetNewExpenseLimitPayrollCategoryRef();
        }

        public IExpenseExemptPayrollCategoryRef GetNewExpenseExemptPayrollCategoryRef()
        {
            return _channelFactory
                .CreateChannel<IExpensePayrollCategoryTypedWireService>()
                .GetNewExpenseExemptPayrollCategoryRef();
        }

        public IExpenseExemptPayrollCategorySummary[] GetAllAllowableExemptions()
        {
            // If the service returns null, the method returns an empty array, so callers can
            // enumerate the result without a null check.
            return _channelFactory
                   .CreateChannel<IExpensePayrollCategoryTypedWireService>()
                   .GetAllAllowableExemptions()
               ?? new IExpenseExemptPayrollCategorySummary[0];
        }

        public IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName)
        {
            // A null rule list from the service becomes an empty array.
            return _channelFactory
                .CreateChannel<IExpensePayrollCategoryTypedWireService>()
                .GetValidationRules(objectTypeAssemblyQualifiedName)
               ?? new IBusinessRuleDescriptor[0];
        }
    }

    public static class ExpensePayrollCategoryClientAdapter
    {
        /// <summary>
        /// The general copier skips these names. The comparison is ordinal, so a name must match
        /// exactly, including case. The three reference properties are rebuilt by hand below.
        /// </summary>
        private static readonly HashSet<string> ExcludedOnToWire = new HashSet<string>(StringComparer.Ordinal)
        {
            "UID",
            "CalculationBasisPayrollCategory",
            "LimitPayrollCategory",
            "ExemptWagesPayrollCategories"
        };

        /// <summary>
        /// Null input throws. Otherwise the method returns a new object, and the input is only
        /// read.
        /// </summary>
        public static IExpensePayrollCategory ToWire(IExpensePayrollCategory category)
        {
            if (category == null) throw new ArgumentNullException("category");

            IExpensePayrollCategory wire = TypedWirePropertyCopier.CreateWire<IExpensePayrollCategory>(category, ExcludedOnToWire);
            // A null reference stays null. A non-null reference is copied with no exclusions into
            // its own wire object. The limit reference below is handled the same way.
            wire.CalculationBasisPayrollCategory = category.CalculationBasisPayrollCategory == null
                ? null
                : TypedWirePropertyCopier.CreateWire<IExpenseCalculationBasisPayrollCategoryRef>(
                    category.CalculationBasisPayrollCategory,
                    null);
            wire.LimitPayrollCategory = category.LimitPayrollCategory == null
                ? null
                : TypedWirePropertyCopier.CreateWire<IExpenseLimitPayrollCategoryRef>(
                    category.LimitPayrollCategory,
                    null);

            // The exemptions are copied only if the newly created wire object already has a
            // collection. If it has none, the exemptions are left out.
            if (wire.ExemptWagesPayrollCategories != null)
            {
                // Clearing first makes the list hold only the source's exemptions, whatever the
                // created copy started with.
                wire.ExemptWagesPayrollCategories.Clear();
                if (category.ExemptWagesPayrollCategories != null)
                {
                    // Null entries are skipped. Each remaining entry is unwrapped before it is
                    // copied, so any wrapper added by FromWire does not reach the wire.
                    foreach (IExpenseExemptPayrollCategoryRef exemption in category.ExemptWagesPayrollCategories.Where(x => x != null))
                    {
                        wire.ExemptWagesPayrollCategories.Add(
                            TypedWirePropertyCopier.CreateWire<IExpenseExemptPayrollCategoryRef>(
                                TypedWireExemptPayrollCategoryRefEquality.Unwrap(exemption),
                                null));
                    }
                }
            }

            return wire;
        }

        /// <summary>
        /// Null input returns null. Otherwise the method reuses ToWire to build a separate copy of
        /// the object that came back.
        /// </summary>
        public static IExpensePayrollCategory FromWire(IExpensePayrollCategory wire)
        {
            if (wire == null) return null;

            IExpensePayrollCategory result = ToWire(wire);
            // ToWire leaves UID out of what is sent; the copy coming back keeps the wire's UID.
            TypedWireReadonlyLeafSetter.Set(result, nameof(IExpensePayrollCategory.UID), wire.UID);
            // The copy's exemption list goes through ReplaceWithValueEquality; ToWire applies
            // Unwrap to each entry before copying it back.
            TypedWireExemptPayrollCategoryRefEquality.ReplaceWithValueEquality(
                result.ExemptWagesPayrollCategories);

            return result;
        }
    }

    public static class ExpensePayrollCategoryClientFactory
    {
        /// <summary>
        /// A null company file throws ArgumentNullException. A file with no Application throws
        /// InvalidOperationException. The base address is derived from both.
        /// </summary>
        public static ExpensePayrollCategoryClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null) throw new ArgumentNullException("companyFile");
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new ExpensePayrollCategoryClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }

    /// <summary>
    /// Works the same way as the single-category client, but against the container contract, and it
    /// exchanges composite DTOs.
    /// </summary>
    public sealed class ExpensePayrollCategoryContainerClient
    {
        private readonly ServiceModelChannelFactory _channelFactory;

        public ExpensePayrollCategoryContainerClient(ServiceModelChannelFactory channelFactory)
        {
            if (channelFactory == null) throw new ArgumentNullException("channelFactory");
            _channelFactory = channelFactory;
        }

        public ExpensePayrollCategoryContainerClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(IExpensePayrollCategoryContainerTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public ApplicationServices.Container.API.ICompositeObject<ApplicationServices.Container.API.IExpensePayrollCategoryContainer>
            GetCompositeObjectById(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            // The object set versions are converted to their wire form before they are sent.
            ExpensePayrollCategoryContainerCompositeDto wire = _channelFactory
                .CreateChannel<IExpensePayrollCategoryContainerTypedWireService>()
                .GetCompositeObjectById(ObjectSetVersionContractAdapter.ToWire(objectSetVersions), id);

            // A null DTO returns null instead of being adapted.
            return wire == null ? null : ApplyWire(wire);
        }

        public ApplicationServices.Container.API.ICompositeObject<ApplicationServices.Container.API.IExpensePayrollCategoryContainer>
            GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            ExpensePayrollCategoryContainerCompositeDto wire = _channelFactory
                .CreateChannel<IExpensePayrollCategoryContainerTypedWireService>()
                .GetCompositeObjectNewContainer(ObjectSetVersionContractAdapter.ToWire(objectSetVersions));

            return wire == null ? null : ApplyWire(wire);
        }

        /// <summary>
        /// results is always assigned from the outcome's validation results, adapted against the
        /// container's PayrollCategory. The container is updated in place only when Success is true
        /// and a processed container came back. The method returns Success.
        /// </summary>
        public bool ProcessContainer(
            ApplicationServices.Container.API.IExpensePayrollCategoryContainer container,
            out IEnumerable<IValidationResult> results)
        {
            if (container == null) throw new ArgumentNullException("container");

            ValidationOutcomeDto outcome = _channelFactory
                .CreateChannel<IExpensePayrollCategoryContainerTypedWireService>()
                .ProcessContainerWithValidation(
                    Adapter.ExpensePayrollCategoryContainerContractAdapter.ToWire(container));

            results = ValidationResultContractAdapter.ApplyWire(
                outcome.ValidationResults,
                container.PayrollCategory);

            if (outcome.Success && outcome.ProcessedContainer != null)
            {
                Adapter.ExpensePayrollCategoryContainerContractAdapter.ApplyWire(
                    container,
                    outcome.ProcessedContainer);
            }

            return outcome.Success;
        }

        /// <summary>
        /// This overload has no validation outcome. The container is updated in place only when the
        /// service returns a processed container.
        /// </summary>
        public void ProcessContainer(
            ApplicationServices.Container.API.IExpensePayrollCategoryContainer container)
        {
            if (container == null) throw new ArgumentNullException("container");

            ApplicationServices.Container.API.IExpensePayrollCategoryContainer processed = _channelFactory
                .CreateChannel<IExpensePayrollCategoryContainerTypedWireService>()
                .ProcessContainer(
                    Adapter.ExpensePayrollCategoryContainerContractAdapter.ToWire(container));

            if (processed != null)
            {
                Adapter.ExpensePayrollCategoryContainerContractAdapter.ApplyWire(
                    container,
                    processed);
            }
        }

        /// <summary>
        /// Adapts the DTO's ObjectContainer first, then wraps it with the envelope data taken from
        /// the same DTO.
        /// </summary>
        private static ApplicationServices.Container.API.ICompositeObject<ApplicationServices.Container.API.IExpensePayrollCategoryContainer>
            ApplyWire(ExpensePayrollCategoryContainerCompositeDto wire)
        {
            return CompositeEnvelopeContractAdapter.ApplyEnvelope(
                wire,
                Adapter.ExpensePayrollCategoryContainerContractAdapter.ApplyWire(wire.ObjectContainer));
        }
    }

    public static class ExpensePayrollCategoryContainerClientFactory
    {
        /// <summary>
        /// Uses the same checks and construction as ExpensePayrollCategoryClientFactory, but
        /// produces the container client.
        /// </summary>
        public static ExpensePayrollCategoryContainerClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null) throw new ArgumentNullException("companyFile");
            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new ExpensePayrollCategoryContainerClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
