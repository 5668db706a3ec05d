/*
 * Converts process-employee-payments requests into wire instances and converts replies back into
 * local instances. TypedWirePropertyCopier copies the scalar properties. Each exclusion set names
 * the properties the copier must skip: UID, plus any collection or nested object, which the
 * adapter then rebuilds itself element by element. Outgoing, a null request throws; incoming, null
 * replies and collections become null and null elements are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.ApplicationServices.Container;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public static class ProcessEmployeePaymentsClientAdapter
    {
        /// <summary>
        /// Skips only UID; it is used for the send-all container and for each individual validation
        /// error.
        /// </summary>
        private static readonly HashSet<string> Excluded =
            new HashSet<string>(StringComparer.Ordinal) { nameof(ISendAllPayEventsContainer.UID) };

        /// <summary>
        /// PayRun and EmployeePaymentTemplates are excluded here because ToWire sets them
        /// afterwards from ToWirePayRun and ToWireTemplates.
        /// </summary>
        private static readonly HashSet<string> ContainerExcluded =
            new HashSet<string>(StringComparer.Ordinal)
            {
                nameof(IProcessEmployeePaymentsContainer.UID),
                nameof(IProcessEmployeePaymentsContainer.PayRun),
                nameof(IProcessEmployeePaymentsContainer.EmployeePaymentTemplates)
            };

        /// <summary>
        /// The three error properties are left out of the copy, and FromWire sets them afterwards
        /// through FromWireErrorGroup and FromWireErrorGroups.
        /// </summary>
        private static readonly HashSet<string> StpValidationExcluded =
            new HashSet<string>(StringComparer.Ordinal)
            {
                nameof(ISingleTouchPayrollDataValidationResult.UID),
                nameof(ISingleTouchPayrollDataValidationResult.BusinessErrors),
                nameof(ISingleTouchPayrollDataValidationResult.PayrunErrors),
                nameof(ISingleTouchPayrollDataValidationResult.EmployeeErrors)
            };

        /// <summary>
        /// Errors is left out so FromWireErrorGroup can fill it with locally created errors.
        /// </summary>
        private static readonly HashSet<string> ErrorGroupExcluded =
            new HashSet<string>(StringComparer.Ordinal)
            {
                nameof(IPayrunValidationErrorGroup.UID),
                nameof(IPayrunValidationErrorGroup.Errors)
            };

        public static IProcessEmployeePaymentsContainer ToWire(IProcessEmployeePaymentsContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            // Copy the scalars via naming convention, then re-create the collections as wire instances.
            var wire = TypedWirePropertyCopier.CreateWire<IProcessEmployeePaymentsContainer>(
                container,
                ContainerExcluded);

            // These are assigned after CreateWire; a null PayRun stays null and a null template
            // list stays null.
            wire.PayRun = ToWirePayRun(container.PayRun);
            wire.EmployeePaymentTemplates = ToWireTemplates(container.EmployeePaymentTemplates);

            return wire;
        }

        /// <summary>
        /// Builds a new ProcessEmployeePaymentsContainerResult by hand rather than through the
        /// copier, so only PayRunSummary and ValidationResults are set from the reply.
        /// </summary>
        public static IProcessEmployeePaymentsContainerResult FromWire(
            IProcessEmployeePaymentsContainerResult wire)
        {
            if (wire == null)
            {
                return null;
            }

            return new ProcessEmployeePaymentsContainerResult
            {
                PayRunSummary = FromWireSummary(wire.PayRunSummary),
                ValidationResults = FromWireValidation(wire.ValidationResults)
            };
        }

        private static VALNEVIK.Brivodex.API.DTO.IPayRun ToWirePayRun(VALNEVIK.Brivodex.API.DTO.IPayRun payRun)
        {
            return payRun == null
                ? null
                : TypedWirePropertyCopier.CreateWire<VALNEVIK.Brivodex.API.DTO.IPayRun>(payRun);
        }

        private static IList<IEmployeePaymentTemplate> ToWireTemplates(
            IEnumerable<IEmployeePaymentTemplate> templates)
        {
            if (templates == null)
            {
                return null;
            }

            // Null templates are dropped, so a list of three with one null entry gives a wire list
            // of two.
            return templates
                .Where(template => template != null)
                .Select(EmployeePaymentTemplateContractAdapter.ToWire)
                .ToList();
        }

        private static IList<IPayRunSummaryProjection> FromWireSummary(
            IEnumerable<IPayRunSummaryProjection> rows)
        {
            if (rows == null)
            {
                return null;
            }

            // ToList makes the copies immediately, not lazily when the caller enumerates; null
            // rows are skipped.
            return rows
                .Where(row => row != null)
                .Select(row => TypedWirePropertyCopier.CreateLocal<IPayRunSummaryProjection>(row))
                .ToList();
        }

        private static IEnumerable<IValidationResult> FromWireValidation(
            IEnumerable<IValidationResult> results)
        {
            if (results == null)
            {
                return null;
            }

            return results
                .Where(result => result != null)
                .Select(FromWireValidationItem)
                .ToList();
        }

        /// <summary>
        /// Copies Severity, PropertyName, Code and Parameters by hand onto a new dynamic instance.
        /// No other member of the incoming result is carried over.
        /// </summary>
        private static IValidationResult FromWireValidationItem(IValidationResult wire)
        {
            var local = ARLiveDynamicType<IValidationResult>.NewInstance();
            local.Severity = wire.Severity;
            local.PropertyName = wire.PropertyName;
            local.Code = wire.Code;
            local.Parameters = wire.Parameters;
            return local;
        }

        /// <summary>
        /// Only UID is excluded here, so every other property is left to the copier, with no
        /// follow-up assignments.
        /// </summary>
        public static ISendAllPayEventsContainer ToWire(ISendAllPayEventsContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            return TypedWirePropertyCopier.CreateWire<ISendAllPayEventsContainer>(
                container,
                Excluded);
        }

        public static ISingleTouchPayrollDataValidationResult FromWire(
            ISingleTouchPayrollDataValidationResult wire)
        {
            if (wire == null)
            {
                return null;
            }

            // Scalars via naming convention; the three collection children are re-projected
            // into Local error groups/errors.
            var local = TypedWirePropertyCopier.CreateLocal<ISingleTouchPayrollDataValidationResult>(
                wire,
                StpValidationExcluded);

            // BusinessErrors and PayrunErrors are single groups, while EmployeeErrors is a
            // collection of groups, so the two are rebuilt by different helpers.
            local.BusinessErrors = FromWireErrorGroup(wire.BusinessErrors);
            local.PayrunErrors = FromWireErrorGroup(wire.PayrunErrors);
            local.EmployeeErrors = FromWireErrorGroups(wire.EmployeeErrors);

            return local;
        }

        private static IEnumerable<IPayrunValidationErrorGroup> FromWireErrorGroups(
            IEnumerable<IPayrunValidationErrorGroup> groups)
        {
            if (groups == null)
            {
                return null;
            }

            // Null groups are dropped, and each remaining group is rebuilt with its own errors.
            return groups
                .Where(group => group != null)
                .Select(FromWireErrorGroup)
                .ToList();
        }

        private static IPayrunValidationErrorGroup FromWireErrorGroup(
            IPayrunValidationErrorGroup group)
        {
            if (group == null)
            {
                return null;
            }

            var local = TypedWirePropertyCopier.CreateLocal<IPayrunValidationErrorGroup>(
                group,
                ErrorGroupExcluded);

            local.Errors = FromWireErrors(group.Errors);
            return local;
        }

        private static IEnumerable<IPayrunValidationError> FromWireErrors(
            IEnumerable<IPayrunValidationError> errors)
        {
            if (errors == null)
            {
                return null;
            }

            // Errors reuse the UID-only exclusion set, so the copier fills in every other error
            // property.
            return errors
                .Where(error => error != null)
                .Select(error => TypedWirePropertyCopier.CreateLocal<IPayrunValidationError>(error, Excluded))
                .ToList();
        }
    }
}
