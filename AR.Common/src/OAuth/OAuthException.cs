using System;
using System.Net;

namespace AR.Common.oAuth
{
    /// <summary>
    /// OAuth Specific Exception.
    /// </summary>
    public class OAuthException : Exception
    {
        /// <summary>
        /// Gets or sets the errorCode.
        /// </summary>
        public OAuthErrorCode ErrorCode { get; internal set; }

        /// <summary>
        /// Gets or sets the HttpStatusCode.
        /// </summary>
        public HttpStatusCode? HttpStatusCode { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OAuthException"/> class.
        /// </summary>
        public OAuthException()
            : this(OAuthErrorCode.Unknown)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OAuthException"/> class.
        /// </summary>
        /// <param name="errorCode">ErrorCode.</param>
        public OAuthException(OAuthErrorCode errorCode)
            : this(errorCode, msg: null, innerException: null, httpStatusCode: null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OAuthException"/> class.
        /// </summary>
        /// <param name="errorCode">ErrorCode.</param>
        /// <param name="innerException">InnerException.</param>
        public OAuthException(OAuthErrorCode errorCode, Exception innerException)
            : this(errorCode, msg: null, innerException: innerException, httpStatusCode: null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OAuthException"/> class.
        /// </summary>
        /// <param name="statusCode">HttpStatusCode.</param>
        /// <param name="innerException">InnerException.</param>
        public OAuthException(HttpStatusCode statusCode, Exception innerException)
            : this(OAuthErrorCode.HttpStatusCode, msg: null, innerException: innerException, httpStatusCode: statusCode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OAuthException"/> class.
        /// </summary>
        /// <param name="errorCode">ErrorCode.</param>
        /// <param name="msg">Msg.</param>
        public OAuthException(OAuthErrorCode errorCode, string msg)
            : this(errorCode, msg, innerException: null, httpStatusCode: null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OAuthException"/> class.
        /// </summary>
        /// <param name="msg">Msg.</param>
        /// <param name="innerException">InnerException.</param>
        public OAuthException(string msg, Exception innerException)
            : this(OAuthErrorCode.Unknown, msg, innerException, httpStatusCode: null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OAuthException"/> class.
        /// </summary>
        /// <param name="statusCode">HttpStatusCode.</param>
        /// <param name="msg">Msg.</param>
        /// <param name="innerException">InnerException.</param>
        public OAuthException(HttpStatusCode statusCode, string msg, Exception innerException)
            : this(OAuthErrorCode.HttpStatusCode, msg, innerException, statusCode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OAuthException"/> class.
        /// </summary>
        /// <param name="errorCode">ErrorCode.</param>
        /// <param name="msg">Msg.</param>
        /// <param name="innerException">InnerException.</param>
        /// <param name="httpStatusCode">HttpStatusCode.</param>
        public OAuthException(OAuthErrorCode errorCode, string msg, Exception innerException, HttpStatusCode? httpStatusCode = null)
            : base(msg, innerException)
        {
            // HttpStatusCode stays null unless one of the status-code constructors was used, and
            // in that case ErrorCode is HttpStatusCode.
            ErrorCode = errorCode;
            HttpStatusCode = httpStatusCode;
        }
    }
}
