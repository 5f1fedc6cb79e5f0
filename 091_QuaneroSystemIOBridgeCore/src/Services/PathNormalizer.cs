using Quanero.SystemIOBridge.Contracts.Interfaces;

namespace Quanero.SystemIOBridge.Core.Services;

/// <summary>
/// Implements path normalization using .NET Path APIs for cross-platform path handling.
/// </summary>
public class PathNormalizer : IPathNormalizer
{
    /// <summary>
    /// Normalizes a path using Path.GetFullPath for cross-platform normalization.
    /// </summary>
    /// <param name="path">The path to normalize.</param>
    /// <returns>The normalized absolute path.</returns>
    /// <exception cref="ArgumentException">Thrown when path is null or empty.</exception>
    public string NormalizePath(string path)
    {
        // Whitespace-only input is rejected too.
        if (string.IsNullOrWhiteSpace(path))
        {
            throw new ArgumentException("Path cannot be null or empty", nameof(path));
        }

        // Resolves relative paths against the current directory and collapses "." and ".."
        // segments.
        var normalized = Path.GetFullPath(path);

        // The length guard keeps a bare "/" root intact. Example: "/tmp/logs/" becomes
        // "/tmp/logs".
        if (normalized.Length > 1 && normalized != Path.GetPathRoot(normalized))
        {
            // Trim trailing directory separators (either style).
            if (normalized.EndsWith(Path.DirectorySeparatorChar)
                || normalized.EndsWith(Path.AltDirectorySeparatorChar))
            {
                normalized = normalized.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            }
        }

        return normalized;
    }

    /// <summary>
    /// Checks if a path is traversal - outside all allowed roots.
    /// A path equal to an allowed root or below one is not traversal.
    /// </summary>
    /// <param name="normalizedPath">The normalized path to check.</param>
    /// <param name="allowedRoots">List of allowed root paths.</param>
    /// <returns>True if path is outside all allowed roots; false if it equals or is a child of an allowed root, or no roots are given.</returns>
    public bool IsPathTraversal(string normalizedPath, List<string> allowedRoots)
    {
        // An empty root list means no restriction.
        if (allowedRoots.Count == 0)
        {
            return false;
        }

        foreach (var allowedRoot in allowedRoots)
        {
            // Roots are normalized on every call, so relative roots resolve against the current
            // directory. Matching is case-insensitive on Windows and macOS only.
            var normalizedRoot = Path.GetFullPath(allowedRoot);
            var comparison = OperatingSystem.IsWindows() || OperatingSystem.IsMacOS()
                ? StringComparison.OrdinalIgnoreCase
                : StringComparison.Ordinal;

            // Path equal to root is within the allowed root
            if (normalizedPath.Equals(normalizedRoot, comparison))
            {
                return false;
            }

            // Use string comparison with separator to avoid prefix matching issues
            // (e.g., "/allowed/logs" prefix shouldn't match "/allowed/logs-extra")
            var rootWithSeparator = normalizedRoot.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (normalizedPath.StartsWith(rootWithSeparator + Path.DirectorySeparatorChar, comparison) ||
                normalizedPath.StartsWith(rootWithSeparator + Path.AltDirectorySeparatorChar, comparison))
            {
                return false;
            }
        }

        return true; // Not within any allowed root → traversal
    }
}
