/*
 * Runs a list of SQL scripts against a SQL Server Compact file and reports the outcome. Callers
 * set DatabaseName to the file path, add scripts with AddScripts, then call Execute, which opens a
 * fresh connection for each script. Each script has any $(Key) parameters replaced and is split
 * into batches, and each batch runs with ExecuteNonQuery. TaskCompleted then carries the result to
 * any subscriber.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text.RegularExpressions;

namespace Brivodex.SqlServer.Compact
{
    public class SQLTaskEventArgs : EventArgs
    {
        public string Name { get; set; }
        public bool Successful { get; set; }
    }

    public class SQLTask
    {
        public bool UseIntegratedSecurity { get; set; }

        public string Name { get; set; }

        public string Server { get; set; }

        public string Instance { get; set; }

        public Dictionary<string, string> Parameters { get; set; }

        public string SaPassword { get; set; }

        public string DatabaseName { get; set; }

        public event EventHandler<SQLTaskEventArgs> TaskCompleted;

        private void RaiseTaskCompletedEvent(bool success)
        {
            if (TaskCompleted != null)
            {
                var args = new SQLTaskEventArgs
                {
                    Name = Name,
                    Successful = success
                };
                TaskCompleted(this, args);
            }
        }

        /// <summary>
        /// The result reflects the last script only. With no scripts added, it returns false and
        /// still raises TaskCompleted with false. A batch that throws leaves this method before the
        /// event is raised.
        /// </summary>
        public bool Execute()
        {
            var executionSuccess = false;
            foreach (var sqlScript in _sqlScripts)
            {
                using (var cn = new SqlCeConnection(GetConnectionString(DatabaseName)))
                {
                    using (var cmd = cn.CreateCommand())
                    {
                        executionSuccess = ExecuteSQL(sqlScript, cmd);
                    }
                }
            }

            RaiseTaskCompletedEvent(executionSuccess);
            return executionSuccess;
        }

        private bool ExecuteSQL(string sqlScript, SqlCeCommand command)
        {
            if (Parameters != null)
            {
                sqlScript = InsertParameters(sqlScript);
            }

            // Batches are separated by lines holding only GO.
            foreach (var query in Regex.Split(sqlScript, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                // Whitespace-only pieces, such as text after a final GO, are skipped. The
                // connection opens just before the first real batch and stays open for the rest of
                // the script.
                if (query.Replace("\\r\\n", "").Trim().Length == 0) continue;

                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.CommandText = query;
                command.ExecuteNonQuery();
            }
            return true;
        }

        private static string GetConnectionString(string filePath)
        {
            return $@"Data Source=""{filePath}"";max database size=4091;enlist = true";
        }

        public void AddScripts(IEnumerable<string> scripts)
        {
            _sqlScripts.AddRange(scripts);
        }

        private readonly List<string> _sqlScripts = new List<string>();

        /// <summary>
        /// Each $(Key) token is replaced with its value as plain text. For example, Parameters {T:
        /// Orders} turns "SELECT * FROM $(T)" into "SELECT * FROM Orders". Tokens with no matching
        /// key are left in place.
        /// </summary>
        private string InsertParameters(string sqlScript)
        {
            var result = sqlScript;
            foreach (var param in Parameters)
            {
                var variable = $"$({param.Key})";
                result = result.Replace(variable, param.Value);
            }

            return result;
        }
    }
}
