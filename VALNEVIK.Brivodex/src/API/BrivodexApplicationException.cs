using System;

namespace VALNEVIK.Brivodex.API
{
    /// <summary>
    /// A failure inside the application while serving a request.
    /// </summary>
    public class BrivodexApplicationException : Exception
    {
        public BrivodexApplicationException(ExceptionCodes code, Exception innerException, string message)
            : base(message, innerException)
        {
            Code = code;
        }

        public BrivodexApplicationException(ExceptionCodes code, string message)
            : this(code, null, message)
        {
        }

        public ExceptionCodes Code { get; }
    }
}
