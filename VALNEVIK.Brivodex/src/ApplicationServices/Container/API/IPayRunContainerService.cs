/*
 * Extends the container contracts with pay run operations. Three entry points build a composite
 * pay run container from object set versions and an IStartPayRunContainer. The service also saves,
 * loads and deletes the pay run document and loads timesheets. It reads the run status, adds
 * payroll categories to an employee payroll detail, and declares the run, which returns validation
 * results.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Projections;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IPayRunContainerService : IObjectContainerBusinessService<IPayRunContainer>, IObjectContainerProcessService<IPayRunContainer>, IObjectContainerService<IPayRunContainer>
    {
        ICompositeObject<IPayRunContainer> InitiatePayRun(IEnumerable<IObjectSetVersion> objectSetVersions, IStartPayRunContainer startPayRunContainer);
        ICompositeObject<IPayRunContainer> StartPayRun(IEnumerable<IObjectSetVersion> objectSetVersions, IStartPayRunContainer container);
        ICompositeObject<IPayRunContainer> EnhancePayrunCalculateStartPayrun(IEnumerable<IObjectSetVersion> objectSetVersions, IStartPayRunContainer payRunParameters);
        void SavePayRunDocument(IPayRunContainer container);
        void DeletePayRunDocument();
        IList<IPayrollTimesheetSummaryProjection> LoadTimeSheets(IStartPayRunContainer startPayRunContainer);
        IPayRunStatus GetPayRunStatus();
        IPayRunDocument LoadPayRunDocument();
        void AddPayrollCategories(int employeePayrollDetailId, int[] payrollCategories);
        IEnumerable<IValidationResult> DeclareStpPayRun(IDeclareStpPayRunContainer container);
    }
}
