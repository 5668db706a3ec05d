namespace VALNEVIK.Brivodex.API.Projections
{
    public interface IPayRunSummaryProjection
    {
        string EmployeeName { get; set; }
        decimal GrossPay { get; set; }
        decimal Tax { get; set; }
        decimal Deductions { get; set; }
        decimal NetPay { get; set; }
    }
}
