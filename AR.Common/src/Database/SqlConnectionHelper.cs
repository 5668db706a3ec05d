namespace AR.Common.Database
{
    using System.Data.SqlClient;

    /// <summary>
    /// Helper method for sql connection object.
    /// </summary>
    public static class SqlConnectionHelper
    {
        /// <summary>
        /// This method kills all the active sql connections.
        /// </summary>
        /// <param name="connection">Sql connection object.</param>
        /// <param name="loginName">Login name.</param>
        public static void KillConnectionsForLogin(this SqlConnection connection, string loginName)
        {
            // Each session for the login is killed one at a time through dynamic KILL statements.
            // The caller's own session is skipped, since KILL on the current session raises an
            // error. The connection must already be open.
            using (SqlCommand command = new SqlCommand(
                @"
DECLARE sessionsToKill CURSOR FAST_FORWARD FOR
	SELECT session_id
	FROM sys.dm_exec_sessions
	WHERE login_name = @loginNameToDrop AND session_id <> @@SPID
OPEN sessionsToKill

DECLARE @sessionId INT
DECLARE @statement NVARCHAR(200)

FETCH NEXT FROM sessionsToKill INTO @sessionId

WHILE @@FETCH_STATUS = 0
BEGIN
	SET @statement = 'KILL ' + CAST(@sessionId AS NVARCHAR(20))
	EXEC sp_executesql @statement

	FETCH NEXT FROM sessionsToKill INTO @sessionId
END

CLOSE sessionsToKill
DEALLOCATE sessionsToKill
",
                connection))
            {
                // The login name is passed as a parameter, so it is never concatenated into the
                // SQL text.
                command.Parameters.AddWithValue("@loginNameToDrop", loginName);
                command.ExecuteNonQuery();
            }
        }
    }
}
