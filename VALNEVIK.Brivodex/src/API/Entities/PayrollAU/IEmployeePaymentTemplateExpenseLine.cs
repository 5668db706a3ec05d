/*
 * An expense line: a financial template line with nothing added.
 */
namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IEmployeePaymentTemplateExpenseLine : IEmployeePaymentTemplateFinancialLine
    {
    }
}
