/*
 * Role values start at 1, so a default 0 matches neither Admin nor User.
 */
namespace AR.Cloud.Common.Contracts.Ledger
{
    public enum TenantRole
    {
        Admin = 1,
        User = 2
    }
}
