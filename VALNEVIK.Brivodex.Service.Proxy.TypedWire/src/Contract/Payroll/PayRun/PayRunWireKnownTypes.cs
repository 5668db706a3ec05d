/*
 * Holds two known-type lists for the pay run contracts. PayRunWireKnownTypes is standalone: it
 * yields the wrapper types for the entity IPayRun and for IValidationResult, then five primitive
 * types, without the shared composite list. PayRunContainerWireKnownTypes starts with the shared
 * composite list. It adds wrappers for the pay run containers, document, status, parameters,
 * filter, leave and UI data, then the employee payment template lines, timesheet projections and
 * validation results, and ends with the envelope, outcome and concrete value types. Both are
 * iterators and create every wrapper instance again on each enumeration.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun
{
    /// <summary>
    /// Runtime known types for the PayRun entity, validation results and primitive values.
    /// </summary>
    public static class PayRunWireKnownTypes
    {
        /// <summary>
        /// Static, provider in and IEnumerable&lt;Type&gt; out, the shape the known-type method
        /// hooks call; the list it yields is fixed.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            // This is the API.Entities.PayrollAU IPayRun, while the container list below uses the
            // API.DTO IPayRun; both namespaces are imported, so the qualification chooses between
            // them.
            yield return ARLiveDynamicType<VALNEVIK.Brivodex.API.Entities.PayrollAU.IPayRun>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
            // Primitives are listed as well as the wrappers: int, string, bool, DateTime and
            // decimal here, with int[] and Guid added only in the container list.
            yield return typeof(int);
            yield return typeof(string);
            yield return typeof(bool);
            yield return typeof(DateTime);
            yield return typeof(decimal);
        }
    }

    /// <summary>
    /// PayRun container-wire helper. Adds <see cref="PayRunContainerCompositeDto"/>,
    /// the closed outcome DTO and the PayRun dynamic wrappers on top of
    /// <see cref="CompositeWireKnownTypes"/>.
    /// </summary>
    public static class PayRunContainerWireKnownTypes
    {
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            // Shared composite types are yielded first, unchanged, and the provider is forwarded
            // to that list.
            foreach(var type in CompositeWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            // The general, start and STP-declare pay run containers each get their own wrapper
            // runtime type.
            yield return ARLiveDynamicType<IPayRunContainer>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IStartPayRunContainer>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDeclareStpPayRunContainer>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayRunDocument>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayRunStatus>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayRunParameters>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayRunFilter>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayRunLeaveInAdvance>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayRunUIOnlyData>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<VALNEVIK.Brivodex.API.DTO.IPayRun>.NewOrderedInstance().GetType();

            // The template line wrappers match those in the pay employee template list except that
            // the base, financial, financial-and-hourly and hourly line interfaces are not listed
            // here.
            yield return ARLiveDynamicType<IEmployeePaymentTemplate>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateHourlyWagesLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateTaxLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateDeductionLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateExpenseLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateEntitlementLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateSuperannuationExpenseLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateSuperannuationDeductionBeforeTaxLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateSuperannuationDeductionAfterTaxLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateAllocation>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePaymentTemplateFinancialLineJobAllocation>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayRunTimeAllocationData>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IBankingDetails>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayrollTimesheetSummaryProjection>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ITimesheetEntryCalculationProjection>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IObjectSetVersion>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDomainObject>.NewOrderedInstance().GetType();
            yield return typeof(MutableAmount);
            yield return typeof(Amount);
            // The envelope and this namespace's ValidationOutcomeDto, whose ProcessedContainer is
            // an IPayRunContainer.
            yield return typeof(PayRunContainerCompositeDto);
            yield return typeof(ValidationOutcomeDto);
            // ActivePayRunOldStackParams and PayrollSetupStatus from API.Enums are added as the
            // types themselves, with no dynamic wrapper.
            yield return typeof(ActivePayRunOldStackParams);
            yield return typeof(VALNEVIK.Brivodex.API.Enums.PayrollSetupStatus);
            yield return typeof(int);
            // int[] is listed apart from int because to the serializer an array is a type of its
            // own.
            yield return typeof(int[]);
            yield return typeof(string);
            yield return typeof(bool);
            yield return typeof(DateTime);
            yield return typeof(decimal);
            yield return typeof(Guid);
        }
    }
}
