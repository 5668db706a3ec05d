namespace AR.Common.oAuth
{
    /// <summary>
    /// Describes oAuth error codes.
    /// </summary>
    public enum OAuthErrorCode
    {
        /// <summary>
        /// Unknown error code.
        /// </summary>
        Unknown,

        /// <summary>
        /// Succssful.
        /// </summary>
        Success,

        /// <summary>
        /// Invalid user credentials.
        /// </summary>
        InvalidUserCredentials,

        /// <summary>
        /// Invalid client credentials.
        /// </summary>
        InvalidClientCredentials,

        /// <summary>
        /// Invalid refresh token.
        /// </summary>
        InvalidRefreshToken,

        /// <summary>
        /// Invalid request sent.
        /// </summary>
        InvalidRequestSent,

        /// <summary>
        /// Invalid response received.
        /// </summary>
        InvalidResponse,

        /// <summary>
        /// The user account is locked.
        /// </summary>
        UserAccountLocked,

        /// <summary>
        /// Http status code error.
        /// </summary>
        HttpStatusCode,

        /// <summary>
        /// Connectio error.
        /// </summary>
        ConnectFailed,

        /// <summary>
        /// Multiple tokens error.
        /// </summary>
        MultipleTokensFound
    }
}
