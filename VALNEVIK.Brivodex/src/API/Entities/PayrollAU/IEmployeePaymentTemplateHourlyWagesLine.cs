/*
 * An hourly wages line, built on the financial template line.
 */
namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IEmployeePaymentTemplateHourlyWagesLine : IEmployeePaymentTemplateFinancialLine
    {
    }
}
