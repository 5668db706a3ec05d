/*
 * Supplies a fixed list of types for the process employee payments carriers, without the shared
 * composite list. It yields wrapper runtime types for the process-employee-payments and
 * send-all-pay-events containers and their results, STP validation results, employee pay events
 * and pay run summaries. Then come the DTO pay run and the employee payment template line family,
 * followed by pay run validation errors, concrete amounts and primitive types. Like the other
 * lists it is an iterator, so each enumeration again creates one wrapper instance per interface.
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
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun
{
    /// <summary>
    /// Runtime known type closure for the ProcessEmployeePayments carriers.
    /// </summary>
    /// <remarks>
    /// Emits the ARLive dynamic wrappers for the process-employee-payments and send-all-pay-events
    /// containers and their results, the STP validation and pay event types, the IPayRun /
    /// IEmployeePaymentTemplate hierarchy, the pay run validation error types and primitive values.
    /// </remarks>
    public static class ProcessEmployeePaymentsWireKnownTypes
    {
        /// <summary>
        /// Unlike the container lists, this one does not begin with CompositeWireKnownTypes, so it
        /// yields only the types named here.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            // Each container interface is listed together with its result interface.
            yield return ARLiveDynamicType<IProcessEmployeePaymentsContainer>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IProcessEmployeePaymentsContainerResult>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ISendAllPayEventsContainer>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ISendAllPayEventsContainerResult>.NewOrderedInstance().GetType();

            yield return ARLiveDynamicType<ISingleTouchPayrollDataValidationResult>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmployeePayEvent>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayRunSummaryProjection>.NewOrderedInstance().GetType();

            // The qualified name selects the API.DTO IPayRun; API.Entities.PayrollAU is imported
            // as well and also declares an IPayRun.
            yield return ARLiveDynamicType<VALNEVIK.Brivodex.API.DTO.IPayRun>.NewOrderedInstance().GetType();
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
            // The concrete amount classes sit beside the wrapper types so that amount-typed
            // members can carry them.
            yield return typeof(MutableAmount);
            yield return typeof(Amount);

            // Both the error group and the single error interfaces get wrappers, alongside
            // IValidationResult and IDomainObject.
            yield return ARLiveDynamicType<IPayrunValidationErrorGroup>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayrunValidationError>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDomainObject>.NewOrderedInstance().GetType();
            // Primitive types close the list: int, string, bool, DateTime, decimal and Guid, but
            // not int[].
            yield return typeof(int);
            yield return typeof(string);
            yield return typeof(bool);
            yield return typeof(DateTime);
            yield return typeof(decimal);
            yield return typeof(Guid);
        }
    }
}
