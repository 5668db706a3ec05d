/*
 * Converts employment-classification list containers between their wire form and local objects.
 * ApplyWire copies an incoming container into a new local EmploymentClassificationListContainer
 * and drops null summaries. ToWire builds a dynamic ordered container and rebuilds each summary as
 * its own dynamic instance carrying only Id and Description. A null summary list is handled
 * differently in each direction: it stays null coming in, but becomes an empty array going out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.ApplicationServices.Container;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EmploymentClassification.Adapter
{
    /// <summary>
    /// Client-side list-container adapter. Incoming containers are copied into a local
    /// container, while the outgoing payload is created as a dynamic wire instance.
    /// </summary>
    public static class EmploymentClassificationListContainerContractAdapter
    {
        public static IEmploymentClassificationListContainer ApplyWire(
            IEmploymentClassificationListContainer wire)
        {
            if (wire is null)
                throw new ArgumentNullException(nameof(wire));

            // A null list stays null here, unlike ToWire. A non-null list is filtered and
            // materialised, so [a, null, b] becomes a two-element array.
            return new EmploymentClassificationListContainer
            {
                EmploymentClassifications = wire.EmploymentClassifications is null
                    ? null
                    : wire.EmploymentClassifications.Where(summary => summary != null).ToArray()
            };
        }

        public static IEmploymentClassificationListContainer ToWire(IEmploymentClassificationListContainer container)
        {
            if (container is null)
                throw new ArgumentNullException(nameof(container));

            var wire = ARLiveDynamicType<IEmploymentClassificationListContainer>.NewOrderedInstance();
            // ToWireSummaries never returns null, so the outgoing container always carries an
            // array.
            wire.EmploymentClassifications = ToWireSummaries(container.EmploymentClassifications);
            return wire;
        }

        private static IEmploymentClassificationSummary[] ToWireSummaries(
            IEnumerable<IEmploymentClassificationSummary> summaries)
        {
            if (summaries is null)
                return Array.Empty<IEmploymentClassificationSummary>();

            // Nulls must be removed first, because ToWireSummary reads summary.Id without checking
            // for null.
            return summaries
                .Where(summary => summary != null)
                .Select(ToWireSummary)
                .ToArray();
        }

        private static IEmploymentClassificationSummary ToWireSummary(IEmploymentClassificationSummary summary)
        {
            var wire = ARLiveDynamicType<IEmploymentClassificationSummary>.NewOrderedInstance();
            // Only Id and Description are copied, and each is set by its interface property name.
            // Any other member of the summary keeps whatever the new dynamic instance starts with.
            TypedWireReadonlyLeafSetter.Set(wire, nameof(IEmploymentClassificationSummary.Id), summary.Id);
            TypedWireReadonlyLeafSetter.Set(wire, nameof(IEmploymentClassificationSummary.Description), summary.Description);
            return wire;
        }
    }
}
