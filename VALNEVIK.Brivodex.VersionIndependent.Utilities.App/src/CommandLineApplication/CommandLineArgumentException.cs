/*
 * Exception that carries a numeric ErrorCode alongside its message. Every constructor funnels into
 * the three-argument one, which prefixes the message with the code in hex when a code is given and
 * stores -1 when none is.
 */
namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.CommandLineApplication
{
    using System;
    using System.Text;

    public class CommandLineArgumentException : Exception
    {
        public int ErrorCode { get; protected set; }

        public CommandLineArgumentException() : this(null, null, null)
        {
        }

        public CommandLineArgumentException(int errorCode) : this(null, errorCode, null)
        {
        }

        public CommandLineArgumentException(string message)
            : this(message, null, null)
        {
        }

        public CommandLineArgumentException(string message, int errorCode) : this(message, errorCode, null)
        {
        }

        public CommandLineArgumentException(string message, Exception innerException): this(message, null, innerException)
        {
        }

        public CommandLineArgumentException(string message, int? errorCode, Exception innerException)
            : base(FormatMessage(errorCode, message), innerException)
        {
            // For example, new CommandLineArgumentException("bad", 2) has ErrorCode 2 and Message
            // "(ErrorCode=0x2): bad", while one built with no code has an unprefixed message and
            // ErrorCode -1.
            this.ErrorCode = errorCode ?? -1;
        }

        /// <summary>
        ///     Use this method to inline perform this check { CheckArgumentNotString(param, msg); param = param.Trim(); }
        /// </summary>
        /// <param name="testable"></param>
        /// <param name="msg"></param>
        public static void ThrowOnNullOrWhitespace(string testable, string msg)
        {
            // Null, empty and whitespace-only strings all throw, with no error code attached.
            if (string.IsNullOrWhiteSpace(testable))
            {
                throw new CommandLineArgumentException(msg);
            }
        }


        protected static string FormatMessage(int? errorCode, string message)
        {
            var sb = new StringBuilder();
            if (errorCode.HasValue)
            {
                // The lower-case x format gives hex without padding, so code 26 becomes "0x1a".
                sb.Append(string.Format("(ErrorCode=0x{0:x}): ", errorCode.Value));
            }

            sb.Append(message);

            return sb.ToString();
        }
    }
}
