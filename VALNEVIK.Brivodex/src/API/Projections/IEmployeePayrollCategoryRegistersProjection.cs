/*
 * Holds a settable list of employee payroll category registers.
 */
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.API.Projections
{
    public interface IEmployeePayrollCategoryRegistersProjection
    {
        IList<IEmployeePayrollCategoryRegister> Registers { get; set; }
    }
}
