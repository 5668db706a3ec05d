namespace AR.Cloud.Common.Database
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception used when dropping a database fails.
    /// </summary>
    [Serializable]
    public
    class FailedToDropDatabaseException : Exception
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public FailedToDropDatabaseException()
        {
        }

        /// <summary>
        /// Constructor that takes a message.
        /// </summary>
        /// <param name="message"></param>
        public FailedToDropDatabaseException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor that takes a message and an inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="inner"></param>
        public FailedToDropDatabaseException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Constructor used for serialization.
        /// </summary>
        protected
        FailedToDropDatabaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
