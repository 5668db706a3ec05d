/*
 * SQL-related constants: a master key password for tests, the login failure error number, and the
 * master database name.
 */
namespace AR.Cloud.Common.Database
{
    public static class SQLConstants
	{
		public const string TestMasterKeyPassword = "<TEST_MASTER_KEY_PASSWORD>";

		public const int SQLLoginFailureError = 14;

		public const string MasterDbName = "master";
	}
}
