/*
 * Builds the list of types a data contract serializer must accept when a Pay Employee Template
 * container travels in its envelope. The list starts with every type from CompositeWireKnownTypes.
 * It then adds the runtime type of the object that ARLiveDynamicType<T>.NewOrderedInstance()
 * returns for each interface reachable from the container: template lines, allocations, banking,
 * address, pay events, journals, pay runs, amounts and rule descriptors. It ends with the
 * envelope, the outcome DTO and the concrete amount classes. The method is an iterator, so nothing
 * runs until the sequence is enumerated, and every enumeration runs the whole body again.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayEmployeeTemplate
{
    /// <summary>
    /// Runtime known type closure for the Pay Employee Template container carrier and its
    /// Transfer Envelope (<c>PayEmployeeTemplateContainerCompositeDto</c>).
    /// </summary>
    /// <remarks>
    /// Starts from <see cref="CompositeWireKnownTypes"/>, emits ARLive dynamic wrapper types for
    /// <see cref="IPayEmployeeTemplateContainer"/> plus the template line, pay run, journal and
    /// employee payment carrier dependencies, and adds the envelope and outcome DTOs.
    /// </remarks>
    public static class PayEmployeeTemplateContainerWireKnownTypes
    {
        /// <summary>
        /// Its static shape, one ICustomAttributeProvider in and IEnumerable&lt;Type&gt; out,
        /// matches the known-type method hooks of the data contract serializer; the provider is
        /// only passed on to the shared list.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            // Shared composite types are yielded first and unchanged, before any payroll-specific
            // type.
            foreach(var type in CompositeWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            // The serializer checks the runtime type of the object it meets, not the declared
            // interface, so one instance is created per interface just to read its type; a second
            // enumeration creates them all again.
            yield return ARLiveDynamicType<IPayEmployeeTemplateContainer>.NewOrderedInstance().GetType();

            yield return ARLiveDynamicType<IEmployeePaymentTemplate>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateLineBase>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateFinancialLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateFinancialAndHourlyLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateHourlyLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateHourlyWagesLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateTaxLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateDeductionLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateEntitlementLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateExpenseLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateSuperannuationDeductionAfterTaxLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateSuperannuationDeductionBeforeTaxLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateSuperannuationExpenseLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateAllocation>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IBankingDetails>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IAddress>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentEvent>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IJournalTransaction>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IJournalLine>.NewOrderedInstance().GetType();
            // Fully qualified because both API.DTO and API.Entities.PayrollAU are imported and
            // both declare an IPayRun; this one is the DTO interface.
            yield return ARLiveDynamicType<VALNEVIK.Brivodex.API.DTO.IPayRun>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayRunTimeAllocationData>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateFinancialLineJobAllocation>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IAmount>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance().GetType();

            yield return typeof(PayEmployeeTemplateContainerCompositeDto);
            // Resolves to the ValidationOutcomeDto of this namespace, whose ProcessedContainer is
            // an IPayEmployeeTemplateContainer; the PayRun and PaySuperannuation classes of the
            // same short name are different types with different contract namespaces.
            yield return typeof(ValidationOutcomeDto);
            // The concrete amount classes are listed beside the IAmount wrapper so that a member
            // declared as an amount interface can carry one of these classes.
            yield return typeof(MutableAmount);
            yield return typeof(Amount);
        }
    }
}
