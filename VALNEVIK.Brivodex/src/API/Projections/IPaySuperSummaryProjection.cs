/*
 * One employee's superannuation summary: employee id and decimal amount.
 */
namespace VALNEVIK.Brivodex.API.Projections
{
    public interface IPaySuperSummaryProjection
    {
        int EmployeeId { get; set; }
        decimal Amount { get; set; }
    }
}
