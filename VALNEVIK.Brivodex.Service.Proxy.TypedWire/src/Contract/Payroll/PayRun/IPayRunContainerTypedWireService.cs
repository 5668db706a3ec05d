/*
 * Declares the WCF contract for a pay-run container. It covers loading the composite DTO,
 * InitiatePayRun and StartPayRun, loading timesheet summaries, loading, saving and deleting a
 * pay-run document, adding payroll categories, reading status and DeclareStpPayRun. InitiatePayRun
 * and StartPayRun take the same argument types and return the same DTO type, so they differ on the
 * wire only by their Name strings.
 */
using System.ServiceModel;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Projections;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun
{
    /// <summary>
    /// Shares its Namespace with the IPayRunService contract, so the two contracts stay distinct
    /// only through their Name values.
    /// </summary>
    [ServiceContract(Namespace = "https://valnevik.com/services/pay-run/2026", Name = "IPayRunContainerService")]
    [ServiceKnownType(nameof(PayRunContainerWireKnownTypes.GetKnownTypes), typeof(PayRunContainerWireKnownTypes))]
    public interface IPayRunContainerTypedWireService
    {
        [OperationContract(Name = "GetCompositeObject(IEnumerable_IObjectSetVersion)")]
        PayRunContainerCompositeDto GetCompositeObject(IObjectSetVersion[] objectSetVersions);

        [OperationContract(Name = "GetCompositeObject()")]
        PayRunContainerCompositeDto GetCompositeObject();

        [OperationContract(Name = "InitiatePayRun(IEnumerable_IObjectSetVersion, IStartPayRunContainer")]
        PayRunContainerCompositeDto InitiatePayRun(IObjectSetVersion[] objectSetVersions, IStartPayRunContainer startPayRunContainer);

        [OperationContract(Name = "StartPayRun(IEnumerable_IObjectSetVersion, IStartPayRunContainer")]
        PayRunContainerCompositeDto StartPayRun(IObjectSetVersion[] objectSetVersions, IStartPayRunContainer container);

        [OperationContract(Name = "LoadTimeSheets(IStartPayRunContainer")]
        IPayrollTimesheetSummaryProjection[] LoadTimeSheets(IStartPayRunContainer startPayRunContainer);

        [OperationContract(Name = "LoadPayRunDocument()")]
        PayRunContainerCompositeDto LoadPayRunDocument();

        /// <summary>
        /// None of the three document operations carries an identifier. SavePayRunDocument takes
        /// the same DTO type that LoadPayRunDocument returns.
        /// </summary>
        [OperationContract(Name = "SavePayRunDocument(PayRunContainerCompositeDto)")]
        void SavePayRunDocument(PayRunContainerCompositeDto envelope);

        [OperationContract(Name = "DeletePayRunDocument()")]
        void DeletePayRunDocument();

        /// <summary>
        /// The first argument is an employee payroll detail id and the second holds the payroll
        /// category ids to add. The wire name must stay exactly as written for callers to match it.
        /// </summary>
        [OperationContract(Name = "AddPayrollCategories(int, int[])")]
        void AddPayrollCategories(int employeePayrollDetailId, int[] payrollCategories);

        [OperationContract(Name = "GetPayRunStatus()")]
        IPayRunStatus GetPayRunStatus();

        [OperationContract(Name = "DeclareStpPayRun(IDeclareStpPayRunContainer)")]
        ValidationOutcomeDto DeclareStpPayRun(IDeclareStpPayRunContainer container);
    }
}
