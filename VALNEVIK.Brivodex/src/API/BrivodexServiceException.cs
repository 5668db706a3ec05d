using System;

namespace VALNEVIK.Brivodex.API
{
    /// <summary>
    /// A request a service refuses; the code tells the caller why.
    /// </summary>
    public class BrivodexServiceException : Exception
    {
        public BrivodexServiceException(ExceptionCodes code, string message = null)
            : base(message ?? code.ToString())
        {
            Code = code;
        }

        public ExceptionCodes Code { get; }
    }
}
