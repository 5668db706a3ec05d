/*
 * Converts pay-run objects to and from their wire form by building property copies through
 * TypedWirePropertyCopier. CreateWire is used going out, and CreateLocal or
 * CopyWritableInterfaceProperties coming in. Each nested member is first left out of the generic
 * copy by a name set, then converted by its own helper, and UID is left out at every level.
 * Reference data is left out of the container copy and travels instead as a JSON string in a
 * dictionary, through CaptureReferenceData and RestoreReferenceData. ToDesktopDocument builds a
 * document that shares the container's members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.ApplicationServices.Container;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.ServiceModel.Serialization;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public static class PayRunContainerContractAdapter
    {
        /// <summary>
        /// Names the copier skips on a full IPayRunContainer. Every name except UID and
        /// ReferenceDataContainer is assigned afterwards by a dedicated converter in ToWire and
        /// ApplyWire. ReferenceDataContainer is assigned by neither of them. Adding a nested
        /// property here without also assigning it in both methods leaves it out of the copy.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> ContainerExcluded = new System.Collections.Generic.HashSet<string>(System.StringComparer.Ordinal)
        {
            "UID", "PayRunParameters", "PayRun", "ReferenceDataContainer", "EmployeePaymentTemplates",
            "ValidationResults", "PayrollTimesheetSummaries", "UnprocessedTimesheetSelections", "PayRunUIOnlyData", "SavedPayRunDocumentParameters"
        };

        /// <summary>
        /// Names skipped on IPayRunParameters because ToWireParameters and FromWireParameters fill
        /// them with converted copies instead.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> ParametersExcluded = new System.Collections.Generic.HashSet<string>(System.StringComparer.Ordinal)
        {
            "Filter", "LeaveInAdvance", "UnprocessedTimesheetSelections"
        };

        /// <summary>
        /// Exclusion set for leaf objects that have no nested members needing their own conversion,
        /// so only UID is skipped.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> LeafExcluded = new System.Collections.Generic.HashSet<string>(System.StringComparer.Ordinal)
        {
            "UID"
        };

        /// <summary>
        /// Handles the start container, which needs separate treatment only for PayRunParameters. A
        /// null container gives null rather than an exception.
        /// </summary>
        public static IStartPayRunContainer ToWire(IStartPayRunContainer container)
        {
            if (container == null) { return null; }
            // The inline set skips UID and PayRunParameters, and PayRunParameters is then replaced
            // by a converted copy on the next line.
            var wire = TypedWirePropertyCopier.CreateWire<IStartPayRunContainer>(
                container,
                new System.Collections.Generic.HashSet<string>(System.StringComparer.Ordinal)
                {
                    "UID", "PayRunParameters"
                });
            wire.PayRunParameters = ToWireParameters(container.PayRunParameters);
            return wire;
        }

        /// <summary>
        /// Builds the outgoing container in two stages. The generic copy handles flat properties,
        /// then each excluded nested member is converted by its helper. A null container returns
        /// null.
        /// </summary>
        public static IPayRunContainer ToWire(IPayRunContainer container)
        {
            if (container == null) { return null; }
            var wire = TypedWirePropertyCopier.CreateWire<IPayRunContainer>(container, ContainerExcluded);

            wire.PayRunParameters = ToWireParameters(container.PayRunParameters);
            wire.PayRun = ToWirePayRun(container.PayRun);
            wire.EmployeePaymentTemplates = ToWireTemplates(container.EmployeePaymentTemplates);
            // Validation results are delegated whole to ValidationResultContractAdapter instead of
            // being copied here.
            wire.ValidationResults = ValidationResultContractAdapter.ToWire(container.ValidationResults);
            wire.PayrollTimesheetSummaries = ToWireTimesheetSummaries(container.PayrollTimesheetSummaries);
            wire.UnprocessedTimesheetSelections = ToWireTimesheetSelections(container.UnprocessedTimesheetSelections);
            wire.PayRunUIOnlyData = ToWireUiOnly(container.PayRunUIOnlyData);
            // The saved document parameters use the same converter as PayRunParameters, so they
            // get the same Filter and LeaveInAdvance handling.
            wire.SavedPayRunDocumentParameters = ToWireParameters(container.SavedPayRunDocumentParameters);
            return wire;
        }

        /// <summary>
        /// This container has no nested members handled here, so a single flat copy without UID is
        /// enough.
        /// </summary>
        public static IDeclareStpPayRunContainer ToWire(IDeclareStpPayRunContainer container)
        {
            if (container == null) { return null; }
            
            return TypedWirePropertyCopier.CreateWire<IDeclareStpPayRunContainer>(container, LeafExcluded);
        }

        /// <summary>
        /// Unlike ToWire, a null wire throws ArgumentNullException instead of returning null.
        /// </summary>
        public static IPayRunContainer ApplyWire(IPayRunContainer wire)
        {
            // Wire-to-client inverse of ToWire(IPayRunContainer); returns a new PayRunContainer.
            if (wire == null) { throw new ArgumentNullException(nameof(wire)); }
            var client = new PayRunContainer();
            ApplyWire(client, wire);
            return client;
        }

        /// <summary>
        /// Fills an existing container in place: flat writable properties first, then every nested
        /// member from its converter. The order matters. The generic copy skips ContainerExcluded,
        /// so the later assignments are the only writes to those members. ReferenceDataContainer is
        /// not assigned, so the container keeps whatever it already had. PayRunUIOnlyData is never
        /// null afterwards, because FromWireUiOnly substitutes an empty instance for null.
        /// </summary>
        public static void ApplyWire(IPayRunContainer container, IPayRunContainer wire)
        {
            if (container == null) { throw new ArgumentNullException(nameof(container)); }
            if (wire == null) { throw new ArgumentNullException(nameof(wire)); }
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(wire, container, ContainerExcluded);

            container.PayRunParameters = FromWireParameters(wire.PayRunParameters);
            container.PayRun = FromWirePayRun(wire.PayRun);
            container.EmployeePaymentTemplates = FromWireTemplates(wire.EmployeePaymentTemplates);
            container.ValidationResults = ValidationResultContractAdapter.ToWire(wire.ValidationResults);
            container.PayrollTimesheetSummaries = FromWireTimesheetSummaries(wire.PayrollTimesheetSummaries);
            container.UnprocessedTimesheetSelections = FromWireTimesheetSelections(wire.UnprocessedTimesheetSelections);
            container.PayRunUIOnlyData = FromWireUiOnly(wire.PayRunUIOnlyData);
            container.SavedPayRunDocumentParameters = FromWireParameters(wire.SavedPayRunDocumentParameters);
        }

        /// <summary>
        /// Public so other adapters can reuse it. Filter and LeaveInAdvance stay null when the
        /// source is null; otherwise they become UID-less leaf copies. The timesheet selections
        /// have null rows dropped.
        /// </summary>
        public static IPayRunParameters ToWireParameters(IPayRunParameters parameters)
        {
            if (parameters == null) { return null; }
            var wire = TypedWirePropertyCopier.CreateWire<IPayRunParameters>(parameters, ParametersExcluded);
            wire.Filter = parameters.Filter == null ? null : TypedWirePropertyCopier.CreateWire<IPayRunFilter>(parameters.Filter, LeafExcluded);
            wire.LeaveInAdvance = parameters.LeaveInAdvance == null ? null : TypedWirePropertyCopier.CreateWire<IPayRunLeaveInAdvance>(parameters.LeaveInAdvance, LeafExcluded);
            wire.UnprocessedTimesheetSelections = ToWireTimesheetSelections(parameters.UnprocessedTimesheetSelections);
            return wire;
        }

        /// <summary>
        /// Mirror of ToWireParameters, using CreateLocal so the result is a client-side object
        /// built from the wire data.
        /// </summary>
        private static IPayRunParameters FromWireParameters(IPayRunParameters parameters)
        {
            if (parameters == null) { return null; }
            var local = TypedWirePropertyCopier.CreateLocal<IPayRunParameters>(parameters, ParametersExcluded);
            local.Filter = parameters.Filter == null ? null : TypedWirePropertyCopier.CreateLocal<IPayRunFilter>(parameters.Filter, LeafExcluded);
            local.LeaveInAdvance = parameters.LeaveInAdvance == null ? null : TypedWirePropertyCopier.CreateLocal<IPayRunLeaveInAdvance>(parameters.LeaveInAdvance, LeafExcluded);
            local.UnprocessedTimesheetSelections = FromWireTimesheetSelections(parameters.UnprocessedTimesheetSelections);
            return local;
        }

        /// <summary>
        /// A pay run is copied flat without UID, and a null pay run stays null.
        /// </summary>
        private static API.DTO.IPayRun ToWirePayRun(API.DTO.IPayRun payRun)
        {
            if (payRun == null) { return null; }
            return TypedWirePropertyCopier.CreateWire<API.DTO.IPayRun>(payRun, LeafExcluded);
        }

        private static API.DTO.IPayRun FromWirePayRun(API.DTO.IPayRun payRun)
        {
            if (payRun == null) { return null; }
            return TypedWirePropertyCopier.CreateLocal<API.DTO.IPayRun>(payRun, LeafExcluded);
        }

        /// <summary>
        /// Returns null when there is no source or no reference data. Otherwise it returns a
        /// one-entry dictionary keyed "ReferenceDataContainer", which must match the key
        /// RestoreReferenceData looks up. The snapshot step runs first and replaces the collections
        /// on the source's own reference data object, so calling this changes the source.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> CaptureReferenceData(IPayRunContainer source)
        {
            if (source == null || source.ReferenceDataContainer == null) { return null; }
            var referenceData = source.ReferenceDataContainer;
            SnapshotReferenceDataCollections(referenceData);
            return new System.Collections.Generic.Dictionary<string, string>
            {
                { "ReferenceDataContainer", new JsonSerializer().Serialize(referenceData) }
            };
        }

        /// <summary>
        /// Replaces each top-level dictionary and list with a fresh Dictionary or List. It then
        /// walks the new copies to do the same for each employee detail's StandardPay, each
        /// employee's PayAllocations and each register group's Registers. The copies are shallow,
        /// so the detail and register objects being changed are the ones the original collections
        /// also hold. Null values and null employees are skipped.
        /// </summary>
        private static void SnapshotReferenceDataCollections(IPayRunReferenceDataContainer referenceData)
        {
            referenceData.EmployeePayrollDetails = SnapshotDictionary(referenceData.EmployeePayrollDetails);
            referenceData.TaxTables = SnapshotDictionary(referenceData.TaxTables);
            referenceData.PayrollCategories = SnapshotDictionary(referenceData.PayrollCategories);
            referenceData.EmployeePayrollDetailsEntitlementAccrual = SnapshotDictionary(referenceData.EmployeePayrollDetailsEntitlementAccrual);
            referenceData.LinkedPayrollCategoryMap = SnapshotDictionary(referenceData.LinkedPayrollCategoryMap);
            referenceData.StpPhaseStatus = SnapshotDictionary(referenceData.StpPhaseStatus);
            referenceData.EmployeePayrollCategoryRegisters = SnapshotList(referenceData.EmployeePayrollCategoryRegisters);

            // This loop must follow the dictionary snapshot above, because it iterates the
            // replacement dictionary rather than the original.
            if (referenceData.EmployeePayrollDetails != null)
            {
                foreach (var pair in referenceData.EmployeePayrollDetails)
                {
                    var detail = pair.Value;
                    if (detail == null) { continue; }
                    detail.StandardPay = SnapshotList(detail.StandardPay);
                    if (detail.Employee != null)
                    {
                        detail.Employee.PayAllocations = SnapshotDictionary(detail.Employee.PayAllocations);
                    }
                }
            }

            if (referenceData.EmployeePayrollCategoryRegisters != null)
            {
                foreach (var register in referenceData.EmployeePayrollCategoryRegisters)
                {
                    if (register != null) { register.Registers = SnapshotList(register.Registers); }
                }
            }
        }

        /// <summary>
        /// Shallow copy: keys and values are the same objects. ToArray fixes the pairs before
        /// ToDictionary builds the new map, which uses the default comparer for TKey. A null source
        /// gives null.
        /// </summary>
        private static System.Collections.Generic.IDictionary<TKey, TValue> SnapshotDictionary<TKey, TValue>(System.Collections.Generic.IDictionary<TKey, TValue> source)
        {
            return source == null ? null : source.ToArray().ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        /// <summary>
        /// Copies the list without its null items, so [a, null, b] becomes a new list [a, b]. A
        /// null list stays null.
        /// </summary>
        private static System.Collections.Generic.IList<T> SnapshotList<T>(System.Collections.Generic.IList<T> source)
        {
            return source == null ? null : source.Where(item => item != null).ToArray().ToList<T>();
        }

        /// <summary>
        /// Leaves the container unchanged in several cases: either argument is null, the container
        /// already has reference data with EmployeePayrollDetails set, or the
        /// "ReferenceDataContainer" entry is missing or empty. Existing loaded data therefore
        /// always wins over the serialized copy.
        /// </summary>
        public static void RestoreReferenceData(IPayRunContainer desktop, System.Collections.Generic.IDictionary<string, string> serializedData)
        {
            if (desktop == null || serializedData == null) { return; }
            if (desktop.ReferenceDataContainer != null && desktop.ReferenceDataContainer.EmployeePayrollDetails != null) { return; }
            string carrier;
            if (!serializedData.TryGetValue("ReferenceDataContainer", out carrier) || string.IsNullOrEmpty(carrier)) { return; }

            // Must run before Deserialize so every interface in the reference data graph has its
            // dynamic type set up.
            EnsureReferenceDataDynamicTypesLoaded();
            desktop.ReferenceDataContainer = new JsonSerializer().Deserialize<IPayRunReferenceDataContainer>(carrier);
        }

        /// <summary>Builds an IPayRunDocument from the given container.</summary>
        public static IPayRunDocument ToDesktopDocument(IPayRunContainer container)
        {
            // Assigns references, not copies, so the document and the container share these six
            // members. ValidationResults, PayrollTimesheetSummaries and
            // SavedPayRunDocumentParameters are not carried over.
            if (container == null) { return null; }
            var desktop = VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IPayRunDocument>.NewInstance();
            desktop.PayRunParameters = container.PayRunParameters;
            desktop.PayRun = container.PayRun;
            desktop.EmployeePaymentTemplates = container.EmployeePaymentTemplates;
            desktop.PayRunUIOnlyData = container.PayRunUIOnlyData;
            desktop.UnprocessedTimesheetSelections = container.UnprocessedTimesheetSelections;
            desktop.ReferenceDataContainer = container.ReferenceDataContainer;
            return desktop;
        }

        /// <summary>Touches the payroll projection ARLive interfaces so their describers are
        /// registered before graph deserialization.</summary>
        private static void EnsureReferenceDataDynamicTypesLoaded()
        {
            // Each created instance is discarded; only the side effect of NewInstance for each
            // listed interface is needed.
            VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IPayRunReferenceDataContainer>.NewInstance();
            VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IPayrollSettingsProjection>.NewInstance();
            VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IEmployeePayrollDetailProjection>.NewInstance();
            VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<ITaxTableProjection>.NewInstance();
            VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IPayrollCategoryProjection>.NewInstance();
            VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IEmployeePayrollCategoryRegistersProjection>.NewInstance();
            VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IEmployeePayrollCategoryRegister>.NewInstance();
            VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IUserPreferencesProjection>.NewInstance();
            VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IEmployeePayrollDetailsEntitlementAccrualProjection>.NewInstance();
            VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<ILinkedPayrollCategoryMapProjection>.NewInstance();
            VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<ICompanyPropertyProjection>.NewInstance();
            VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<ILicenceProjection>.NewInstance();
        }

        /// <summary>
        /// Drops null templates and converts the rest one by one, so [t1, null, t2] yields two wire
        /// templates. ToArray fixes the filtered sequence before conversion.
        /// </summary>
        private static System.Collections.Generic.IList<IEmployeePaymentTemplate> ToWireTemplates(System.Collections.Generic.IEnumerable<IEmployeePaymentTemplate> templates)
        {
            if (templates == null) { return null; }
            return templates.Where(t => t != null).ToArray().Select(EmployeePaymentTemplateContractAdapter.ToWire).ToList();
        }

        /// <summary>
        /// Same filtering as ToWireTemplates, converting each template back through
        /// EmployeePaymentTemplateContractAdapter.FromWire.
        /// </summary>
        private static System.Collections.Generic.IList<IEmployeePaymentTemplate> FromWireTemplates(System.Collections.Generic.IEnumerable<IEmployeePaymentTemplate> templates)
        {
            if (templates == null) { return null; }
            return templates.Where(t => t != null).Select(EmployeePaymentTemplateContractAdapter.FromWire).ToList();
        }

        private static System.Collections.Generic.IList<IPayrollTimesheetSummaryProjection> ToWireTimesheetSummaries(System.Collections.Generic.IEnumerable<IPayrollTimesheetSummaryProjection> rows)
        {
            if (rows == null) { return null; }
            return rows.Where(r => r != null).Select(ToWireTimesheetSummary).ToList();
        }

        /// <summary>
        /// Public counterpart of ToWireTimesheetSummaries: null rows are dropped and each remaining
        /// row is rebuilt as a local object.
        /// </summary>
        public static System.Collections.Generic.IList<IPayrollTimesheetSummaryProjection> FromWireTimesheetSummaries(System.Collections.Generic.IEnumerable<IPayrollTimesheetSummaryProjection> rows)
        {
            if (rows == null) { return null; }
            return rows.Where(r => r != null).Select(FromWireTimesheetSummary).ToList();
        }

        /// <summary>
        /// Lines is skipped by the copier and then rebuilt as an array of UID-less leaf copies.
        /// Each summary row therefore gets its own line objects rather than sharing the source's.
        /// </summary>
        private static IPayrollTimesheetSummaryProjection ToWireTimesheetSummary(IPayrollTimesheetSummaryProjection row)
        {
            if (row == null) { return null; }
            var wire = TypedWirePropertyCopier.CreateWire<IPayrollTimesheetSummaryProjection>(
                row,
                new System.Collections.Generic.HashSet<string>(System.StringComparer.Ordinal)
                {
                    "UID", "Lines"
                });
            wire.Lines = ToWireTimesheetSelectionArray(row.Lines);
            return wire;
        }

        /// <summary>
        /// Mirror of ToWireTimesheetSummary, rebuilding Lines with CreateLocal copies.
        /// </summary>
        private static IPayrollTimesheetSummaryProjection FromWireTimesheetSummary(IPayrollTimesheetSummaryProjection row)
        {
            if (row == null) { return null; }
            var local = TypedWirePropertyCopier.CreateLocal<IPayrollTimesheetSummaryProjection>(
                row,
                new System.Collections.Generic.HashSet<string>(System.StringComparer.Ordinal)
                {
                    "UID", "Lines"
                });
            local.Lines = FromWireTimesheetSelectionArray(row.Lines);
            return local;
        }

        /// <summary>
        /// Returns an array because summary Lines is array-typed. The list-returning variant below
        /// does the same conversion for properties typed as IList.
        /// </summary>
        private static ITimesheetEntryCalculationProjection[] ToWireTimesheetSelectionArray(System.Collections.Generic.IEnumerable<ITimesheetEntryCalculationProjection> rows)
        {
            if (rows == null) { return null; }
            return rows.Where(r => r != null)
                .Select(r => TypedWirePropertyCopier.CreateWire<ITimesheetEntryCalculationProjection>(r, LeafExcluded))
                .ToArray();
        }

        /// <summary>
        /// Array form of the incoming conversion for summary Lines; null rows are dropped.
        /// </summary>
        private static ITimesheetEntryCalculationProjection[] FromWireTimesheetSelectionArray(System.Collections.Generic.IEnumerable<ITimesheetEntryCalculationProjection> rows)
        {
            if (rows == null) { return null; }
            return rows.Where(r => r != null)
                .Select(r => TypedWirePropertyCopier.CreateLocal<ITimesheetEntryCalculationProjection>(r, LeafExcluded))
                .ToArray();
        }

        /// <summary>
        /// Converts timesheet selections for both the container and the parameters, dropping null
        /// rows. An empty input gives an empty list, while null gives null.
        /// </summary>
        private static System.Collections.Generic.IList<ITimesheetEntryCalculationProjection> ToWireTimesheetSelections(System.Collections.Generic.IEnumerable<ITimesheetEntryCalculationProjection> rows)
        {
            if (rows == null) { return null; }
            return rows.Where(r => r != null)
                .Select(r => TypedWirePropertyCopier.CreateWire<ITimesheetEntryCalculationProjection>(r, LeafExcluded))
                .ToList();
        }

        /// <summary>
        /// Incoming counterpart of ToWireTimesheetSelections, building local copies and dropping
        /// null rows.
        /// </summary>
        private static System.Collections.Generic.IList<ITimesheetEntryCalculationProjection> FromWireTimesheetSelections(System.Collections.Generic.IEnumerable<ITimesheetEntryCalculationProjection> rows)
        {
            if (rows == null) { return null; }
            return rows.Where(r => r != null)
                .Select(r => TypedWirePropertyCopier.CreateLocal<ITimesheetEntryCalculationProjection>(r, LeafExcluded))
                .ToList();
        }

        /// <summary>
        /// The flat copy carries the other UI-only values, and CheckedEmployeeIds is replaced by a
        /// separate array. The wire object therefore never shares the source's id array and never
        /// holds null ids.
        /// </summary>
        private static IPayRunUIOnlyData ToWireUiOnly(IPayRunUIOnlyData uiOnly)
        {
            if (uiOnly == null) { return null; }
            var wire = TypedWirePropertyCopier.CreateWire<IPayRunUIOnlyData>(uiOnly, LeafExcluded);
            wire.CheckedEmployeeIds = CopyCheckedEmployeeIds(uiOnly.CheckedEmployeeIds);
            return wire;
        }

        /// <summary>
        /// A null wire value still produces an instance, with an empty CheckedEmployeeIds array.
        /// Callers of ApplyWire can therefore read the UI-only data without a null check.
        /// </summary>
        private static IPayRunUIOnlyData FromWireUiOnly(IPayRunUIOnlyData uiOnly)
        {
            if (uiOnly == null) { var empty = VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IPayRunUIOnlyData>.NewInstance(); empty.CheckedEmployeeIds = new System.Int32[0]; return empty; }
            var local = TypedWirePropertyCopier.CreateLocal<IPayRunUIOnlyData>(uiOnly, LeafExcluded);
            local.CheckedEmployeeIds = CopyCheckedEmployeeIds(uiOnly.CheckedEmployeeIds);
            return local;
        }

        /// <summary>
        /// Null becomes an empty array and anything else a new array with the same values, e.g. [3,
        /// 7] becomes a separate [3, 7]. Later edits to one array do not show in the other.
        /// </summary>
        private static int[] CopyCheckedEmployeeIds(int[] source)
        {
            return source == null ? new int[0] : (int[])source.Clone();
        }
    }
}
