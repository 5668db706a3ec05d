/*
 * Declares the wire contract for the ESA payroll container. It has a composite envelope DTO, a
 * validation outcome that also carries result targets, and one lazy known-type list. The list
 * yields the shared composite types first. Next come the runtime classes behind the container,
 * settings, default account setting, card lookup, preference, term and validation interfaces. Last
 * come the three DTOs and a few plain types.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ESAPayroll
{
    [DataContract(Name = "ESAPayrollContainerComposite", Namespace = "https://payroll.example/services/esa-payroll/2026")]
    public sealed class ESAPayrollContainerCompositeDto : CompositeEnvelopeDtoBase<IESAPayrollContainer>
    {
    }

    [DataContract(Name = "ValidationOutcome", Namespace = "https://payroll.example/services/esa-payroll/2026")]
    public sealed class ValidationOutcomeDto
    {
        [DataMember(Order = 1)]
        public bool Success { get; set; }

        [DataMember(Order = 2)]
        public IValidationResult[] ValidationResults { get; set; }

        [DataMember(Order = 3)]
        public IESAPayrollContainer ProcessedContainer { get; set; }

        /// <summary>
        /// As the fourth member, this array follows ProcessedContainer on the wire. It is a
        /// separate array from ValidationResults, and nothing here ties the two together by index.
        /// </summary>
        [DataMember(Order = 4)]
        public ValidationResultTargetDto[] ValidationResultTargets { get; set; }
    }

    /// <summary>
    /// Kind is always written. SettingType is nullable, so a target without a setting type
    /// serializes that member as nil, not as a default enum value.
    /// </summary>
    [DataContract(Name = "ValidationResultTarget", Namespace = "https://payroll.example/services/esa-payroll/2026")]
    public sealed class ValidationResultTargetDto
    {
        [DataMember(Order = 1)]
        public ValidationResultTargetKind Kind { get; set; }

        [DataMember(Order = 2)]
        public DefaultAccountSettingType? SettingType { get; set; }
    }

    public static class ESAPayrollContainerWireKnownTypes
    {
        /// <summary>
        /// No item-level list is nested here, unlike the category container lists; every type
        /// beyond the shared composite set is yielded directly. provider goes only to the composite
        /// list. Each interface entry constructs an instance only to read its runtime type.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            foreach (var type in CompositeWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            yield return ARLiveDynamicType<IESAPayrollContainer>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayrollSettings>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDefaultAccountSetting>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ICardLookup>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ICompanyPreferences>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IIntCompanyPreferences>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ITerm>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
            yield return typeof(RuleParameter);

            // The DTO classes are concrete, so they are listed with typeof and do not go through
            // NewOrderedInstance.
            yield return typeof(ESAPayrollContainerCompositeDto);
            yield return typeof(ValidationOutcomeDto);
            yield return typeof(ValidationResultTargetDto);
            yield return typeof(string);
            yield return typeof(int);
            yield return typeof(bool);
            yield return typeof(DateTime);
            yield return typeof(DateTime);
        }
    }
}
