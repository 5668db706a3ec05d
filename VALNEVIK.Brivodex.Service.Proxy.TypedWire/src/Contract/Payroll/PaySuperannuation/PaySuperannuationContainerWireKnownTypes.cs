/*
 * Builds the known-type list for the Pay Superannuation envelope. It begins with the shared
 * composite types, then adds wrapper runtime types for the container, its superannuation events
 * and event lines, summary projections, batch payment, payment authorisation, batch validation
 * container, journals, validation results and amount interfaces. It ends with the envelope, both
 * outcome DTOs and the concrete amounts. As an iterator, it creates a fresh wrapper instance for
 * each interface on every enumeration.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.MSuper;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PaySuperannuation
{
    /// <summary>
    /// Runtime known type closure for the Pay Superannuation container carrier and its
    /// Transfer Envelope (<c>PaySuperannuationContainerCompositeDto</c>).
    /// </summary>
    /// <remarks>
    /// Starts from <see cref="CompositeWireKnownTypes"/>, emits ARLive dynamic wrapper types for
    /// <see cref="IPaySuperannuationContainer"/> and its event / projection / MSuper carrier dependencies,
    /// and adds the envelope and outcome DTOs.
    /// </remarks>
    public static class PaySuperannuationContainerWireKnownTypes
    {
        /// <summary>
        /// Static, provider in and IEnumerable&lt;Type&gt; out, matching the known-type method
        /// hooks; the provider is forwarded to the shared list.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            foreach(var type in CompositeWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            yield return ARLiveDynamicType<IPaySuperannuationContainer>.NewOrderedInstance().GetType();

            yield return ARLiveDynamicType<IPaySuperannuationEvent>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPaySuperannuationEventLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IBusinessEventLine>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPaySuperSummaryProjection>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPaySuperSummaryValidationProjection>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ISuperBatchPayment>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPaymentAuthorisation>.NewOrderedInstance().GetType();

            yield return ARLiveDynamicType<IGetBatchValidationContainer>.NewOrderedInstance().GetType();

            yield return ARLiveDynamicType<IJournalTransaction>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IJournalLine>.NewOrderedInstance().GetType();

            yield return ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
            // Unlike the other payroll lists shown, this one wraps IMutableAmount as well as
            // IAmount.
            yield return ARLiveDynamicType<IMutableAmount>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IAmount>.NewOrderedInstance().GetType();

            yield return typeof(PaySuperannuationContainerCompositeDto);
            // Both outcome DTOs resolve to this namespace. ValidationOutcomeDto carries an
            // UpdatedId and the container, while ResetOutcomeDto carries a whole
            // PaySuperannuationContainerCompositeDto.
            yield return typeof(ValidationOutcomeDto);
            yield return typeof(ResetOutcomeDto);
            yield return typeof(MutableAmount);
            yield return typeof(Amount);
        }
    }
}
