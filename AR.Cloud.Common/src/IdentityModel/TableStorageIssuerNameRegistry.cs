/*
 * Resolves issuer names for X509 tokens only, accepting a token only when its certificate
 * thumbprint appears in a trusted-issuer table in Azure storage. A successful lookup is cached per
 * instance in a concurrent dictionary keyed by thumbprint. A failed lookup is not cached, so each
 * untrusted token queries storage again. The name returned is the certificate's issuer
 * distinguished name, not the name stored in the table.
 */
namespace AR.Cloud.Common.IdentityModel
{
    using System;
    using System.Collections.Concurrent;
    using System.IdentityModel.Tokens;
    using System.Linq;

    using AR.Cloud.Common.Classic.Storage.Table;

    using Microsoft.WindowsAzure.Storage;

    using VALNEVIK.Brivodex.Cloud.Configuration;
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Network;

    public class TableStorageIssuerNameRegistry : IssuerNameRegistry
    {
        /// <summary>
        /// Written only after a successful table lookup and never cleared, so an issuer removed
        /// from the table stays trusted for this instance's lifetime.
        /// </summary>
        private ConcurrentDictionary<string, string> _trustedIssuers;

        public TableStorageIssuerNameRegistry()
        {
            _trustedIssuers = new ConcurrentDictionary<string, string>();
        }

        public override string GetIssuerName(SecurityToken securityToken)
        {
            var x509Token = securityToken as X509SecurityToken;

            if (x509Token == null)
            {
                // Any token that is not an X509 token is rejected.
                throw new SecurityTokenValidationException("Invalid token.");
            }

            if (IsIssuerTokenValid(x509Token) == false)
            {
                // Subject, issuer and thumbprint are logged before the rejection so the failing
                // certificate can be identified.
                LogManager.Logger.Error("TableStorageIssuerNameRegistry: Untrusted issuer token.{0}CN = {1}, IssuerName = {2}, Thumbprint = {3}", Environment.NewLine, x509Token.Certificate.SubjectName.Name, x509Token.Certificate.IssuerName.Name, x509Token.Certificate.Thumbprint);
                throw new SecurityTokenValidationException("Untrusted issuer token.");
            }

            return x509Token.Certificate.IssuerName.Name;
        }

        public override string GetIssuerName(SecurityToken securityToken, string requestedIssuerName)
        {
            // requestedIssuerName is ignored; the result depends only on the token.
            return GetIssuerName(securityToken);
        }

        /// <summary>
        /// Check whether is a trusted token or not.
        /// </summary>
        /// <param name="x509Token">The security token to be checked.</param>
        /// <returns>
        ///  true if trusted; otherwise false.
        /// </returns>
        private bool IsIssuerTokenValid(X509SecurityToken x509Token)
        {
            // A cache hit needs the exact thumbprint text, because entries are stored under the
            // table row's thumbprint while the table match ignores case.
            if (_trustedIssuers.ContainsKey(x509Token.Certificate.Thumbprint))
            {
                return true;
            }

            var storageAccount = CloudStorageAccount.Parse(CloudConfiguration.Configuration.TrustedIssuerStorageConnectionString);

            var retryAction = new NetworkUnavailableRetryAction(TimeSpan.FromMilliseconds(10), 10);
            var cloudTable = new CloudTableProvider(storageAccount, CloudTableNames.TrustedIssuer, retryAction);
            // Matching ignores case; if several rows match, the first is taken.
            var trustedIssuer = cloudTable.Get<TrustedIssuer>(certificate => string.Equals(certificate.Thumbprint, x509Token.Certificate.Thumbprint, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
            if (trustedIssuer != null)
            {
                // TryAdd returns false when another thread already cached the thumbprint, which
                // leaves the existing entry unchanged.
                _trustedIssuers.TryAdd(trustedIssuer.Thumbprint, trustedIssuer.Name);
            }

            return trustedIssuer != null;
        }
    }
}
