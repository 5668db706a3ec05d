/*
 * Supplies the list of types a serializer must know for pay-run validation messages, in the form
 * of a known-types provider method. For each API interface it creates an ordered dynamic instance
 * through ARLiveDynamicType and yields that instance's runtime type, so the serializer is given a
 * concrete class rather than the interface. The list ends with amount types and primitives. The
 * provider argument is ignored, so every caller gets the same sequence.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun
{
    public static class PayRunValidationWireKnownTypes
    {
        /// <summary>
        /// As an iterator, the dynamic instances are created lazily, again on each enumeration of
        /// the result.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            // An instance is built only to read its runtime type; the instance itself is then
            // discarded.
            yield return ARLiveDynamicType<IPayRunParameters>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayRunFilter>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayRunLeaveInAdvance>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayRunUIOnlyData>.NewOrderedInstance().GetType();
            // The payment template and each of its line and allocation interfaces are listed
            // separately, because each has its own dynamic type.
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
            // IValidationResult and IDomainObject are registered the same way as the pay-run
            // interfaces above.
            yield return ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDomainObject>.NewOrderedInstance().GetType();
            // These types are already concrete, so they are yielded directly with no dynamic
            // instance. Both Amount and MutableAmount are listed.
            yield return typeof(MutableAmount);
            yield return typeof(Amount);
            // The primitive and common framework types close the list.
            yield return typeof(int);
            yield return typeof(string);
            yield return typeof(bool);
            yield return typeof(DateTime);
            yield return typeof(decimal);
            yield return typeof(Guid);
        }
    }
}
