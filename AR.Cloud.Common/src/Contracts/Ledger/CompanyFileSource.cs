/*
 * Names the channel a company file came from, with AccountRight as the zero default.
 */
namespace AR.Cloud.Common.Contracts.Ledger
{
    public enum CompanyFileSource
    {
        AccountRight,
        Onboarding,
        MyDotReferral,
        PartnerDashboard
    }
}
