namespace Quanero.Shareable.Contracts.Models;

/// <summary>
/// Container for JWT claims with read-only access
/// </summary>
public sealed class JwtClaims
{
    /// <summary>
    /// Initializes a new instance of JwtClaims
    /// </summary>
    /// <param name="claims">Dictionary of claim names and their string values</param>
    public JwtClaims(IReadOnlyDictionary<string, string> claims)
    {
        // The dictionary is kept by reference, not copied, so later changes made through the
        // caller's reference show up here; a null argument is not rejected.
        AllClaims = claims;
    }

    /// <summary>
    /// Gets the value of a specific claim
    /// </summary>
    /// <param name="claimName">Name of the claim to retrieve</param>
    /// <returns>Claim value or null if claim doesn't exist</returns>
    public string? GetClaim(string claimName)
    {
        // Name matching, including case, follows the comparer of the dictionary passed in.
        return AllClaims.TryGetValue(claimName, out var value) ? value : null;
    }

    /// <summary>
    /// Gets the value of a specific claim or throws if not found
    /// </summary>
    /// <param name="claimName">Name of the claim to retrieve</param>
    /// <returns>Claim value</returns>
    /// <exception cref="InvalidOperationException">Thrown when claim is not found</exception>
    public string GetRequiredClaim(string claimName)
    {
        // A missing name throws, and the message names the claim.
        return AllClaims.TryGetValue(claimName, out var value)
            ? value
            : throw new InvalidOperationException($"Required claim '{claimName}' not found in JWT token");
    }

    /// <summary>
    /// Checks if a claim exists in the token
    /// </summary>
    /// <param name="claimName">Name of the claim to check</param>
    /// <returns>True if claim exists, false otherwise</returns>
    public bool HasClaim(string claimName)
    {
        return AllClaims.ContainsKey(claimName);
    }

    /// <summary>
    /// All claims from the token
    /// </summary>
    public IReadOnlyDictionary<string, string> AllClaims { get; }
}
