/*
 * Lookup tables for a pay run, each settable. Int-keyed dictionaries hold employee payroll
 * details, tax tables, payroll categories, entitlement accruals, linked category maps and phase
 * status strings. A list holds the employee payroll category registers.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Projections;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IPayRunReferenceDataContainer
    {
        IDictionary<int, IEmployeePayrollDetailProjection> EmployeePayrollDetails { get; set; }
        IDictionary<int, ITaxTableProjection> TaxTables { get; set; }
        IDictionary<int, IPayrollCategoryProjection> PayrollCategories { get; set; }
        IDictionary<int, IEmployeePayrollDetailsEntitlementAccrualProjection> EmployeePayrollDetailsEntitlementAccrual { get; set; }
        IDictionary<int, ILinkedPayrollCategoryMapProjection> LinkedPayrollCategoryMap { get; set; }
        IDictionary<int, string> StpPhaseStatus { get; set; }
        IList<IEmployeePayrollCategoryRegistersProjection> EmployeePayrollCategoryRegisters { get; set; }
    }
}
