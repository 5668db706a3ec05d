/*
 * Converts PaySuper containers and super batch payments between a local form and a wire form. The
 * summary list, the event with its lines and the batch payment with its authorisation are rebuilt
 * as new objects instead of being shared with the source. ToWire copies flat properties onto a
 * NewOrderedInstance, and the private helpers then copy the nested parts with CreateWire.
 * ApplyWire runs the reverse with local set to true, which switches those helpers to CreateLocal.
 * Each nested member is excluded by name from the flat copy so it is never first assigned by
 * reference.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.MSuper;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Utilities;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PaySuperannuation.Adapters
{
    /// <summary>
    /// Copies the PaySuper container, including its summary list, its
    /// PaySuperannuationEvent and its BatchPayment, between local and wire
    /// instances.
    /// </summary>
    public static class PaySuperannuationContainerContractAdapter
    {
        /// <summary>
        /// Names the flat copy must skip because ToWire and ApplyWire rebuild them afterwards; the
        /// ordinal comparison means they must match the property names exactly, including case.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> ContainerExcludedProperties =
            new System.Collections.Generic.HashSet<string>(StringComparer.Ordinal)
            {
                "PaySuperannuationEvent",
                "PaySuperannuationSummaryList",
                "BatchPayment"
            };

        /// <summary>
        /// Lines is left out of the event copy because CopyEvent rebuilds each line itself.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> EventExcludedProperties =
            new System.Collections.Generic.HashSet<string>(StringComparer.Ordinal) { "Lines" };

        /// <summary>
        /// CurrentAuthorisation is excluded so that CopyBatch can give the copy its own
        /// authorisation object rather than the source's.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> BatchExcludedProperties =
            new System.Collections.Generic.HashSet<string>(StringComparer.Ordinal) { "CurrentAuthorisation" };

        /// <summary>
        /// Amount is excluded so that CopyLine can copy it into a new object instead of sharing the
        /// reference.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> LineExcludedProperties =
            new System.Collections.Generic.HashSet<string>(StringComparer.Ordinal) { "Amount" };

        public static IPaySuperannuationContainer ToWire(IPaySuperannuationContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            IPaySuperannuationContainer wire =
                VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IPaySuperannuationContainer>
                    .NewOrderedInstance();
            // Only read-write container properties are copied here; the three excluded members are
            // set by the calls below.
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(
                container,
                wire,
                ContainerExcludedProperties);
            // AssignSummaries handles two cases: a target list that can be filled in place, and
            // one that must be set by reflection.
            AssignSummaries(wire, container.PaySuperannuationSummaryList);
            wire.PaySuperannuationEvent = CopyEvent(container.PaySuperannuationEvent);
            wire.BatchPayment = CopyBatch(container.BatchPayment);
            return wire;
        }

        /// <summary>
        /// This overload always fills a new PaySuperannuationContainer, so the concrete branch of
        /// the two-argument overload is the one taken.
        /// </summary>
        public static IPaySuperannuationContainer ApplyWire(
            IPaySuperannuationContainer wire)
        {
            PaySuperannuationContainer container =
                new PaySuperannuationContainer();
            ApplyWire(container, wire);
            return container;
        }

        public static void ApplyWire(
            IPaySuperannuationContainer container,
            IPaySuperannuationContainer wire)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            if (wire == null)
            {
                throw new ArgumentNullException("wire");
            }

            TypedWirePropertyCopier.CopyWritableInterfaceProperties(
                wire,
                container,
                ContainerExcludedProperties);
            // The concrete class takes the summary list, event and batch through its own property
            // setters. Any other implementation goes through AssignSummaries, whose in-place fill
            // keeps the existing list object.
            PaySuperannuationContainer concrete =
                container as PaySuperannuationContainer;

            if (concrete != null)
            {
                // A new list replaces the old one here, so code holding the previous list does not
                // see the update, unlike the in-place path further down.
                concrete.PaySuperannuationSummaryList =
                    CopySummaries(wire.PaySuperannuationSummaryList, true);
                concrete.PaySuperannuationEvent = CopyEvent(wire.PaySuperannuationEvent, true);
                concrete.BatchPayment = CopyBatch(wire.BatchPayment, true);
                return;
            }

            AssignSummaries(container, wire.PaySuperannuationSummaryList, true);
            container.PaySuperannuationEvent = CopyEvent(wire.PaySuperannuationEvent, true);
            container.BatchPayment = CopyBatch(wire.BatchPayment, true);
        }

        /// <summary>
        /// These shortcuts convert a batch payment on its own; a null batch gives null rather than
        /// an exception.
        /// </summary>
        public static ISuperBatchPayment ToWireBatch(ISuperBatchPayment batchPayment)
        {
            return CopyBatch(batchPayment);
        }

        public static ISuperBatchPayment ApplyWireBatch(ISuperBatchPayment batchPayment)
        {
            return CopyBatch(batchPayment, true);
        }

        /// <summary>
        /// Makes a flat copy of read-write properties with no exclusions, so any nested object or
        /// list on the validation container is shared with the source, not rebuilt.
        /// </summary>
        public static IGetBatchValidationContainer ToWire(
            IGetBatchValidationContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            IGetBatchValidationContainer wire =
                VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IGetBatchValidationContainer>
                    .NewOrderedInstance();
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(
                container,
                wire,
                null);
            return wire;
        }

        #region private methods

        /// <summary>
        /// Copies each non-null summary into a new object and drops null entries, so [a, null, b]
        /// becomes a two-item list. A null source gives null, not an empty list.
        /// </summary>
        private static IList<IPaySuperSummaryProjection> CopySummaries(
            IList<IPaySuperSummaryProjection> source,
            bool local = false)
        {
            if (source == null)
            {
                return null;
            }

            List<IPaySuperSummaryProjection> list =
                new List<IPaySuperSummaryProjection>();

            foreach (IPaySuperSummaryProjection item in source)
            {
                if (item != null)
                {
                    list.Add(
                        local
                            ? TypedWirePropertyCopier.CreateLocal(item, null)
                            : TypedWirePropertyCopier.CreateWire(item));
                }
            }

            return list;
        }

        private static IPaySuperannuationEvent CopyEvent(
            IPaySuperannuationEvent source,
            bool local = false)
        {
            if (source == null)
            {
                return null;
            }

            // The copy starts without lines, and the branches below fill them from the source.
            IPaySuperannuationEvent target = local
                ? TypedWirePropertyCopier.CreateLocal(source, EventExcludedProperties)
                : TypedWirePropertyCopier.CreateWire(source, EventExcludedProperties);

            // With no source lines, the copy keeps whatever Lines the new instance was created
            // with.
            if (source.Lines == null)
            {
                return target;
            }

            // A null list on the new instance cannot be added to. So a list is built and stored
            // through TypedWireReadonlyLeafSetter, which can write a property that has no public
            // setter, or its DataMember field.
            if (target.Lines == null)
            {
                List<IPaySuperannuationEventLine> lines =
                    new List<IPaySuperannuationEventLine>();

                foreach (IPaySuperannuationEventLine sourceLine in source.Lines)
                {
                    IPaySuperannuationEventLine line = CopyLine(sourceLine, local);
                    if (line != null)
                    {
                        lines.Add(line);
                    }
                }

                TypedWireReadonlyLeafSetter.Set(target, "Lines", lines);
                return target;
            }

            // Otherwise lines are appended to the existing list, after any entries the new
            // instance already holds; CopyLine returns null for null source lines, and those are
            // skipped.
            foreach (IPaySuperannuationEventLine sourceLine in source.Lines)
            {
                IPaySuperannuationEventLine line = CopyLine(sourceLine, local);
                if (line != null)
                {
                    target.Lines.Add(line);
                }
            }

            return target;
        }

        private static void AssignSummaries(
            IPaySuperannuationContainer target,
            IList<IPaySuperSummaryProjection> source,
            bool local = false)
        {
            // For example, a null source with a writable target list leaves that list empty. A
            // null or read-only target list is instead replaced with null through the leaf setter.
            IList<IPaySuperSummaryProjection> summaries = CopySummaries(source, local);
            IList<IPaySuperSummaryProjection> targetList =
                target.PaySuperannuationSummaryList;

            // Clearing and refilling keeps the same list instance, so references to it elsewhere
            // see the new summaries.
            if (targetList != null && !targetList.IsReadOnly)
            {
                targetList.Clear();
                if (summaries == null)
                {
                    return;
                }

                foreach (IPaySuperSummaryProjection summary in summaries)
                {
                    targetList.Add(summary);
                }

                return;
            }

            TypedWireReadonlyLeafSetter.Set(
                target,
                "PaySuperannuationSummaryList",
                summaries);
        }

        private static IPaySuperannuationEventLine CopyLine(
            IPaySuperannuationEventLine line,
            bool local = false)
        {
            if (line == null)
            {
                return null;
            }

            IPaySuperannuationEventLine copy = local
                ? TypedWirePropertyCopier.CreateLocal(line, LineExcludedProperties)
                : TypedWirePropertyCopier.CreateWire(line, LineExcludedProperties);

            // When the source has no Amount, the copy keeps the value the new instance started
            // with instead of being set to null.
            if (line.Amount != null)
            {
                copy.Amount = local
                    ? TypedWirePropertyCopier.CreateLocal(line.Amount)
                    : TypedWirePropertyCopier.CreateWire(line.Amount);
            }

            return copy;
        }

        private static ISuperBatchPayment CopyBatch(
            ISuperBatchPayment source,
            bool local = false)
        {
            if (source == null)
            {
                return null;
            }

            ISuperBatchPayment target = local
                ? TypedWirePropertyCopier.CreateLocal(
                    source,
                    BatchExcludedProperties)
                : TypedWirePropertyCopier.CreateWire(
                    source,
                    BatchExcludedProperties);

            // As with Amount in CopyLine, a null authorisation is not copied, and a present one
            // becomes a new object rather than a shared reference.
            if (source.CurrentAuthorisation != null)
            {
                target.CurrentAuthorisation = local
                    ? TypedWirePropertyCopier.CreateLocal(source.CurrentAuthorisation)
                    : TypedWirePropertyCopier.CreateWire(source.CurrentAuthorisation);
            }

            return target;
        }

        #endregion
    }
}
