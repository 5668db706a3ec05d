namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging
{
    using System;
    using System.Text;

    /// <summary>
    /// Builds, checks and logs exceptions.
    /// </summary>
    public static class ExceptionManager
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The messages of an exception and of each inner exception, outermost first.
        /// </summary>
        public static string BuildExceptionMessage(Exception ex)
        {
            var builder = new StringBuilder();
            for (var e = ex; e != null; e = e.InnerException)
            {
                builder.Append(builder.Length == 0 ? string.Empty : " ---> ").Append(e.Message);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Throws an ArgumentException with the message when the value is null, empty or white space.
        /// </summary>
        public static void ThrowOnNullOrWhitespace(string value, string message)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException(message);
            }
        }

        /// <summary>
        /// Logs the error and returns the exception for the caller to throw.
        /// </summary>
        public static Exception HandleException(string message, Exception inner)
        {
            Logger.ErrorException(message, inner);
            return new ApplicationException(message, inner);
        }
    }
}
