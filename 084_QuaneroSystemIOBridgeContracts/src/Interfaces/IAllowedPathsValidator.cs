namespace Quanero.SystemIOBridge.Contracts.Interfaces;

/// <summary>
/// Service for validating that paths are allowed by the whitelist
/// </summary>
public interface IAllowedPathsValidator
{
    /// <summary>
    /// Checks if a normalized path is allowed by the allowed paths whitelist
    /// </summary>
    /// <param name="normalizedPath">Normalized and resolved path</param>
    /// <returns>True if path is allowed, false otherwise</returns>
    bool IsPathAllowed(string normalizedPath);
}
