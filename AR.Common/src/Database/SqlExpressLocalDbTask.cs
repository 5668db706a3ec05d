namespace AR.Common.Database
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// This class executes sql query.
    /// </summary>
    public class SqlExpressLocalDbTask
    {
        private readonly List<string> _sqlScripts = new List<string>();

        /// <summary>
        /// Gets or sets a value indicating whether [use integrated security].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use integrated security]; otherwise, <c>false</c>.
        /// </value>
        public bool UseIntegratedSecurity { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the server.
        /// </summary>
        /// <value>
        /// The server.
        /// </value>
        public string Server { get; set; }

        /// <summary>
        /// Gets or sets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public string Instance { get; set; }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public Dictionary<string, string> Parameters { get; set; }

        /// <summary>
        /// Gets or sets the sa password.
        /// </summary>
        /// <value>
        /// The sa password.
        /// </value>
        public string SaPassword { get; set; }

        /// <summary>
        /// Gets or sets the name of the database.
        /// </summary>
        /// <value>
        /// The name of the database.
        /// </value>
        public string DatabaseName { get; set; }

        /// <summary>
        /// Occurs when [task completed].
        /// </summary>
        public event EventHandler<SQLTaskEventArgs> TaskCompleted;

        /// <summary>
        /// Raises the task completed event.
        /// </summary>
        /// <param name="success">if set to <c>true</c> [success].</param>
        private void RaiseTaskCompletedEvent(bool success)
        {
            if (this.TaskCompleted != null)
            {
                SQLTaskEventArgs eventArgs = new SQLTaskEventArgs
                {
                    Name = this.Name,
                    Successful = success
                };

                // The handler is invoked on the raising thread before ExecuteLcoalDB returns.
                TaskCompleted(this, eventArgs);
            }
        }

        /// <summary>
        /// Executes the sql scripts.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>True if success else false.</returns>
        public bool ExecuteLcoalDB(SqlConnection connection)
        {
            bool success = false;

            // The connection is opened before the using block, which then disposes the caller's
            // connection. It cannot be reused after this call.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            using (connection)
            {
                // The result reflects only the last script, because ExecuteSQL returns true or
                // throws. With no scripts added, the result stays false and the event reports
                // failure.
                foreach (string sqlScript in this._sqlScripts)
                {
                    using (SqlCommand command = connection.CreateCommand())
                    {
                        // An exception from any script leaves the loop without raising
                        // TaskCompleted.
                        success = this.ExecuteSQL(sqlScript, command);
                    }
                }
            }

            this.RaiseTaskCompletedEvent(success);
            return success;
        }

        /// <summary>
        /// Executes the SQL script.
        /// </summary>
        /// <param name="sqlScript">The SQL script.</param>
        /// <param name="command">The command.</param>
        private bool ExecuteSQL(string sqlScript, SqlCommand command)
        {
            if (this.Parameters != null)
            {
                // Placeholders are replaced before splitting on GO, so the values should not
                // contain a GO line.
                sqlScript = this.InsertParameters(sqlScript);
            }

            // Batches are separated by lines holding only GO.
            string[] sqlCommands = Regex.Split(sqlScript, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            foreach (string batch in sqlCommands)
            {
                // This removes the literal characters backslash-r-backslash-n, not real line
                // breaks; Trim handles the real whitespace.
                if (batch.Replace(@"\r\n", string.Empty).Trim().Length == 0)
                {
                    continue;
                }

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.CommandText = batch;
                command.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Adds the scripts.
        /// </summary>
        /// <param name="scripts">The scripts.</param>
        public void AddScripts(IEnumerable<string> scripts)
        {
            _sqlScripts.AddRange(scripts);
        }

        /// <summary>
        /// Inserts the parameters.
        /// </summary>
        /// <param name="sqlScript">The SQL script.</param>
        private string InsertParameters(string sqlScript)
        {
            string formattedSqlScript = sqlScript;

            foreach (var param in Parameters)
            {
                // Placeholders use the SQLCMD-style form, for example Key "Db" replaces "$(Db)".
                // Values are inserted as raw text without quoting.
                string placeHolder = string.Format(CultureInfo.InvariantCulture, "$({0})", param.Key);
                formattedSqlScript = formattedSqlScript.Replace(placeHolder, param.Value);
            }

            return formattedSqlScript;
        }
    }
}
