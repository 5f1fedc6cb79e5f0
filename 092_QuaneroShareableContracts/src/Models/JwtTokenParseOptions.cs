using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Contracts.Models;

/// <summary>
/// Configuration options for JWT token parsing and validation
/// </summary>
public sealed class JwtTokenParseOptions
{
    /// <summary>
    /// Validation checks to perform when parsing the token
    /// </summary>
    public required JwtValidationChecks ValidationChecks { get; init; }

    /// <summary>
    /// Expected issuer (required if ValidateIssuer is true)
    /// </summary>
    public string? ValidIssuer { get; init; }

    /// <summary>
    /// Expected audience (required if ValidateAudience is true)
    /// </summary>
    public string? ValidAudience { get; init; }

    /// <summary>
    /// URI to fetch JSON Web Key Set (JWKS) for token validation
    /// </summary>
    public string? JwksUri { get; init; }
}
