// Stand-in for Microsoft.IdentityModel.Claims.ClaimsIdentity (WIF 3.5): the claims identity the token pipeline sets
// on the thread's principal.
namespace Microsoft.IdentityModel.Claims
{
    using System.Collections.Generic;
    using System.Linq;

    public class ClaimsIdentity : IClaimsIdentity
    {
        /// <summary>
        /// Fixed here; in WIF each identity has its own NameClaimType, defaulting to this URI.
        /// </summary>
        private const string NameClaimType = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name";

        public ClaimsIdentity(IEnumerable<Claim> claims, string authenticationType)
        {
            Claims = new ClaimCollection(claims);
            AuthenticationType = authenticationType;
        }

        public ClaimCollection Claims { get; }

        public string AuthenticationType { get; }

        public bool IsAuthenticated
        {
            get { return !string.IsNullOrEmpty(AuthenticationType); }
        }

        public string Name
        {
            get { return Claims.Where(c => c.ClaimType == NameClaimType).Select(c => c.Value).FirstOrDefault(); }
        }
    }
}
