/*
 * A plain template line built on the financial line contract.
 */
namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IEmployeePaymentTemplateLine : IEmployeePaymentTemplateFinancialLine
    {
    }
}
