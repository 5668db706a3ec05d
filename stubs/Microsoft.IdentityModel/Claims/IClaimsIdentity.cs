// Stand-in for Microsoft.IdentityModel.Claims.IClaimsIdentity (WIF 3.5): an identity that carries claims.
namespace Microsoft.IdentityModel.Claims
{
    using System.Security.Principal;

    public interface IClaimsIdentity : IIdentity
    {
        ClaimCollection Claims { get; }
    }
}
