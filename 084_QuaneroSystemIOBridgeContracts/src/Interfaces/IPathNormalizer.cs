namespace Quanero.SystemIOBridge.Contracts.Interfaces;

/// <summary>
/// Service for normalizing paths and detecting path traversal attacks
/// </summary>
public interface IPathNormalizer
{
    /// <summary>
    /// Normalizes a path and resolves all symbolic links
    /// </summary>
    /// <param name="path">Path to normalize</param>
    /// <returns>Normalized and resolved path</returns>
    string NormalizePath(string path);

    /// <summary>
    /// Checks if a normalized path is trying to escape allowed directories
    /// </summary>
    /// <param name="normalizedPath">Normalized and resolved path</param>
    /// <param name="allowedRoots">List of allowed root directories</param>
    /// <returns>True if path traversal is detected, false otherwise</returns>
    bool IsPathTraversal(string normalizedPath, List<string> allowedRoots);
}
