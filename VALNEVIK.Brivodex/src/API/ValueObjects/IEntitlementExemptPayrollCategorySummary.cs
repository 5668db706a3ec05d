namespace VALNEVIK.Brivodex.API.ValueObjects
{
    public interface IEntitlementExemptPayrollCategorySummary
    {
    }
}
