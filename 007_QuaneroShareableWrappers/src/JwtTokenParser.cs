/*
 * Turns a JWT string into a JwtClaims dictionary, either by decoding it with no checks or by
 * validating the checks selected in JwtTokenParseOptions. ParseTokenAsync falls back to ParseToken
 * when no checks are requested. Otherwise it builds TokenValidationParameters, fetching signing
 * keys only when signature checking is on. Failures reach callers as ArgumentException.
 */
using System.IdentityModel.Tokens.Jwt;
using Microsoft.IdentityModel.Tokens;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.Shareable.Wrappers;

public sealed class JwtTokenParser : IJwtTokenParser
{
    private readonly JwtSecurityTokenHandler _handler;
    private readonly IJwksSigningKeyProvider _jwksSigningKeyProvider;

    public JwtTokenParser(IJwksSigningKeyProvider jwksSigningKeyProvider)
    {
        _handler = new JwtSecurityTokenHandler();
        _jwksSigningKeyProvider = jwksSigningKeyProvider;
    }

    /// <summary>
    /// ReadJwtToken only decodes the header and the payload. The signature, issuer, audience and
    /// expiry are not checked here.
    /// </summary>
    public JwtClaims ParseToken(string jwt)
    {
        try
        {
            var token = _handler.ReadJwtToken(jwt);
            return ToJwtClaims(token.Claims);
        }
        catch (Exception e) when (e is not ArgumentException)
        {
            throw new ArgumentException($"Invalid JWT token: {e.Message}", nameof(jwt), e);
        }
    }

    public async Task<JwtClaims> ParseTokenAsync(string jwt, JwtTokenParseOptions parseOptions, CancellationToken cancellationToken = default)
    {
        if (parseOptions.ValidationChecks == JwtValidationChecks.None)
        {
            return ParseToken(jwt);
        }

        // This runs outside the try, so errors about missing options and failed key fetches reach
        // the caller exactly as the helpers throw them.
        var validationParameters = await BuildValidationParametersAsync(parseOptions, cancellationToken).ConfigureAwait(false);

        try
        {
            _handler.ValidateToken(jwt, validationParameters, out var validatedToken);
            return validatedToken is JwtSecurityToken jwtToken
                ? ToJwtClaims(jwtToken.Claims)
                : throw new ArgumentException("Invalid JWT token: validated token is not a JWT.", nameof(jwt));
        }
        catch (Exception e) when (e is not ArgumentException)
        {
            throw new ArgumentException($"Invalid JWT token: {e.Message}", nameof(jwt), e);
        }
    }

    private async Task<TokenValidationParameters> BuildValidationParametersAsync(JwtTokenParseOptions parseOptions, CancellationToken cancellationToken)
    {
        var checks = parseOptions.ValidationChecks;

        var validateIssuerSigningKey = checks.HasFlag(JwtValidationChecks.Signature);
        var validateIssuer = checks.HasFlag(JwtValidationChecks.Issuer);
        var validateAudience = checks.HasFlag(JwtValidationChecks.Audience);
        var validateLifetime = checks.HasFlag(JwtValidationChecks.Lifetime);

        // The option requirements are checked before any signing-key fetch, so a missing
        // ValidIssuer, ValidAudience or JwksUri fails at once.
        if (validateIssuer && string.IsNullOrWhiteSpace(parseOptions.ValidIssuer))
        {
            throw new ArgumentException("ValidIssuer is required when Issuer validation is enabled.", nameof(parseOptions));
        }

        if (validateAudience && string.IsNullOrWhiteSpace(parseOptions.ValidAudience))
        {
            throw new ArgumentException("ValidAudience is required when Audience validation is enabled.", nameof(parseOptions));
        }

        if (validateIssuerSigningKey && string.IsNullOrWhiteSpace(parseOptions.JwksUri))
        {
            throw new ArgumentException("JwksUri is required when Signature validation is enabled.", nameof(parseOptions));
        }

        // With a ClockSkew of one minute and Lifetime on, a token whose exp is 30 seconds in the
        // past still passes. A token 2 minutes past its exp fails.
        var validationParameters = new TokenValidationParameters
        {
            ValidateIssuerSigningKey = validateIssuerSigningKey,
            ValidateIssuer = validateIssuer,
            ValidateAudience = validateAudience,
            ValidateLifetime = validateLifetime,
            ValidIssuer = parseOptions.ValidIssuer,
            ValidAudience = parseOptions.ValidAudience,
            ClockSkew = TimeSpan.FromMinutes(1),
        };

        if (validateIssuerSigningKey)
        {
            validationParameters.IssuerSigningKeys = await GetSigningKeyAsync(parseOptions.JwksUri!, cancellationToken);
        }
        else
        {
            // With SignatureValidator replaced by a plain parse, the handler accepts the token
            // without verifying its signature. The other enabled checks still run.
            validationParameters.SignatureValidator = (token, _) => new JwtSecurityToken(token);
        }

        return validationParameters;
    }

    private async Task<IReadOnlyList<SecurityKey>> GetSigningKeyAsync(string jwksUri, CancellationToken cancellationToken)
    {
        try
        {
            // The null-or-whitespace check sits inside the try, but its ArgumentException escapes
            // the filter unwrapped. A provider failure is rewrapped as an ArgumentException naming
            // jwksUri.
            ArgumentException.ThrowIfNullOrWhiteSpace(jwksUri);
            return await _jwksSigningKeyProvider.GetSigningKeysAsync(jwksUri, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception e) when (e is not ArgumentException)
        {
            throw new ArgumentException($"Failed to get signing key: {e.Message}", nameof(jwksUri), e);
        }
    }

    private static JwtClaims ToJwtClaims(IEnumerable<System.Security.Claims.Claim> claims)
    {
        // When a claim type repeats, such as two aud claims, only the first value in token order
        // is kept and the later ones are dropped.
        var claimsDictionary = claims
            .GroupBy(c => c.Type)
            .ToDictionary(g => g.Key, g => g.First().Value);

        return new JwtClaims(claimsDictionary);
    }
}
