/*
 * Declares two ways to turn a JWT string into JwtClaims. Only the async way takes parse options
 * and a cancellation token.
 */
using Quanero.Shareable.Contracts.Models;

namespace Quanero.Shareable.Contracts.Interfaces;
public interface IJwtTokenParser
{
    // Unverified parse
    JwtClaims ParseToken(string jwt);

    //Verified parse
    Task<JwtClaims> ParseTokenAsync(string jwt, JwtTokenParseOptions parseOptions, CancellationToken cancellationToken = default);
}
