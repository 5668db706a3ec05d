// Stand-in for Microsoft.IdentityModel.Claims.ClaimCollection (WIF 3.5): the claims of an identity.
namespace Microsoft.IdentityModel.Claims
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class ClaimCollection : Collection<Claim>
    {
        public ClaimCollection(IEnumerable<Claim> claims)
            : base(new List<Claim>(claims))
        {
        }
    }
}
