namespace Quanero.SystemIOBridge.Contracts.Interfaces;

/// <summary>
/// Service for validating that paths are not protected system directories
/// </summary>
public interface IProtectedPathsValidator
{
    /// <summary>
    /// Checks if a normalized path is a protected system root
    /// </summary>
    /// <param name="normalizedPath">Normalized and resolved path</param>
    /// <returns>True if path is protected, false otherwise</returns>
    bool IsProtectedPath(string normalizedPath);
}
