/*
 * A superannuation expense category adding a guarantee flag and a decimal rate.
 */
namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface ISuperannuationExpensePayrollCategory : ISuperannuationPayrollCategory
    {
        bool IsSuperannuationGuarantee { get; set; }
        decimal Rate { get; set; }
    }
}
