namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface ISuperannuationExpensePayrollCategory : ISuperannuationPayrollCategory
    {
    }
}
