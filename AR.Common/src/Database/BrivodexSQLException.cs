namespace AR.Common.Database
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A BrivodexSQLException is based on Brivodex specific exception.
    /// </summary>
    [Serializable]
    public class BrivodexSQLException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the BrivodexSQLException class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        protected BrivodexSQLException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BrivodexSQLException class with a specified error message
        /// and Brivodex instance.
        /// </summary>
        /// <param name="message">The message that de0scribes the error.</param>
        /// <param name="instance">The Brivodex instance where the error occured.</param>
        public BrivodexSQLException(string message, string instance)
            : this(message, null, instance)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BrivodexSQLException class with a specified error message,
        /// a specified database server name, Brivodex database instance, and Brivodex database name
        /// </summary>
        /// <param name="mesasge">The message that describes the error.</param>
        /// <param name="server">The server which the error occured.</param>
        /// <param name="instance">The Brivodex instance where the error occured.</param>
        /// <param name="database">The Brivodex database name where the error occured.</param>
        public BrivodexSQLException(string mesasge, string server, string instance, string database)
            : this(mesasge, null, server, instance, database)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BrivodexSQLException class with a specified error message,
        /// the exception that is the cause of this exception, and a Brivodex instance.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that caused the current exception.</param>
        /// <param name="instance">The Brivodex instance where the error occured.</param>
        public BrivodexSQLException(string message, Exception innerException, string instance)
            : this(message, innerException, string.Empty, instance, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BrivodexSQLException class with a specified error message,
        /// the exception that is the cause of this exception, a specified database server name,
        /// Brivodex database instance, and Brivodex database name
        /// database.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that caused the current exception.</param>
        /// <param name="server">The server which the error occurred.</param>
        /// <param name="instance">The Brivodex instance where the error occured.</param>
        /// <param name="database">The Brivodex database name where the error occured.</param>
        public BrivodexSQLException(string message, Exception innerException, string server, string instance, string database)
            : base(message, innerException)
        {
            // The one-instance constructors set Server and Database to empty strings, not null.
            // The four-argument overload passes null as the inner exception.
            this.Server = server;
            this.Instance = instance;
            this.Database = database;
        }

        /// <summary>
        /// Gets or sets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public string Instance { get; set; }

        /// <summary>
        /// Gets or sets the server.
        /// </summary>
        /// <value>
        /// The server.
        /// </value>
        public string Server { get; set; }

        /// <summary>
        /// Gets or sets the database.
        /// </summary>
        /// <value>
        /// The database.
        /// </value>
        public string Database { get; set; }
    }
}
