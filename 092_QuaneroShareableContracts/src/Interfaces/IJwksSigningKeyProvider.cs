/*
 * Declares fetching, with cancellation, the signing keys published at a JWKS URI.
 */
using Microsoft.IdentityModel.Tokens;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IJwksSigningKeyProvider
{
    Task<IReadOnlyList<SecurityKey>> GetSigningKeysAsync(string jwksUri, CancellationToken cancellationToken = default);
}
