/*
 * Extends IExpensePayrollCategoryService with no added members, as a distinct interface type.
 */
namespace VALNEVIK.Brivodex.API.Services.PayrollAU
{
    public interface IIntExpensePayrollCategoryService : IExpensePayrollCategoryService
    {
    }
}
