/*
 * Kinds of elastic pool, numbered from 1, so the default 0 names no pool type.
 */
namespace AR.Cloud.Common.Enumerations
{
    public enum ElasticPoolType
	{
		ARL = 1,
		SingleTenantedSMEPAU = 2,
		SingleTenantedSMEPNZ = 3,
		SingleTenantedSMEPMigration = 4,
		MultiTenantedSMEPMigration = 5,
		MultiTenantedSMEPAU = 6,
		MultiTenantedSMEPNZ = 7
	}
}
