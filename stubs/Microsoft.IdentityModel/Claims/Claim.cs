// Stand-in for Microsoft.IdentityModel.Claims.Claim (WIF 3.5): a claim type and its value.
namespace Microsoft.IdentityModel.Claims
{
    public class Claim
    {
        public Claim(string claimType, string value)
        {
            ClaimType = claimType;
            Value = value;
        }

        public string ClaimType { get; }

        public string Value { get; }
    }
}
