/*
 * Lists the stages of creating a SQL pool, from server setup and elastic pool creation to instance
 * registration. NotStarted is the zero default, and Unknown is a separate member.
 */
namespace AR.Cloud.Common.Contracts.Ledger
{
    public enum PoolCreationState
    {
        NotStarted,
        Unknown,
        Validating,
        NotRequired,
        CreatingServerInstance,
        CreatingServerFirewallRules,
        CreatingServerLoginsAndUsers,
        AssociatingAzureAdGroupAsAdministrator,
        CreatingElasticPool,
        ValidatingCollabSaUser,
        RegisteringSqlInstance,
        TaskComplete
    }
}
