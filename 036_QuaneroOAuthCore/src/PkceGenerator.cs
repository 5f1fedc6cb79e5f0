using Quanero.OAuth.Contracts.Interfaces;
using Quanero.OAuth.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Helpers;

namespace Quanero.OAuth.Core;

/// <summary>
/// Generates PKCE (Proof Key for Code Exchange) challenges considering custom states.
/// </summary>
public class PkceGenerator(IKeyGenerator keyGenerator, IHashCalculatorFactory hashCalculatorFactory, IJsonParser jsonParser) : IPkceGenerator
{
    /// <summary>
    /// The SHA-256 calculator is created once per generator and reused for every challenge.
    /// </summary>
    private readonly IHashCalculator _sha256HashCalculator = hashCalculatorFactory.Create(HashAlgorithm.Sha256);

    public PkceChallengeWithData<T> Generate<T>(int expirySeconds, T stateData) where T : class
    {
        // CreatedAt and ExpiresAt share this single clock reading, so their difference is exactly
        // expirySeconds. For example, 300 gives a five-minute window, and a negative value yields
        // a challenge that is already expired.
        DateTimeOffset now = DateTimeOffset.UtcNow;

        // Generate random 128-character alphanumeric string (safe for URLs and cookies)
        string codeVerifier = keyGenerator.GenerateAlphanumericString(128);
        
        // Hash and Base64url encode the verifier
        string codeChallenge = UrlHelper.Base64UrlEncodeBytes(_sha256HashCalculator.ComputeHashBytes(codeVerifier));
        
        // Encode the user data (Base64-url encode the JSON bytes)
        // Using Base64 encoding instead of URL encoding to preserve all characters (including %, |, etc.)
        string state = UrlHelper.Base64UrlEncode(jsonParser.Serialize(stateData));

        // StateData is the same instance that was passed in, not a copy. State is its
        // Base64url-encoded JSON.
        return new PkceChallengeWithData<T>
        {
            CodeVerifier = codeVerifier,
            CodeChallenge = codeChallenge,
            State = state,
            ExpiresAt = now.AddSeconds(expirySeconds),
            CreatedAt = now,
            StateData = stateData
        };
    }
}
