using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Core.Constants;

namespace Quanero.SystemIOBridge.Core.Helpers;

/// <summary>
/// Validates if a normalized path is a protected system directory on Windows.
/// </summary>
public class WindowsProtectedPathsValidator : IProtectedPathsValidator
{
    /// <summary>
    /// Determines whether the specified normalized path is a protected Windows directory.
    /// </summary>
    /// <param name="normalizedPath">The normalized path to check.</param>
    /// <returns>True if the path is protected; otherwise, false.</returns>
    /// <exception cref="ArgumentNullException">Thrown when normalizedPath is null or whitespace.</exception>
    public bool IsProtectedPath(string normalizedPath)
    {
        // Empty or whitespace input also throws ArgumentNullException. Only string prefixes are
        // compared, so the path must already be normalized.
        if (string.IsNullOrWhiteSpace(normalizedPath))
        {
            throw new ArgumentNullException(nameof(normalizedPath));
        }

        // Comparison ignores case: "c:\windows\temp" matches the Windows folder, but
        // "C:\WindowsOld" does not.
        return ProtectedPaths.WindowsProtectedPaths.Any(protectedPath => IsPathOrSubPath(normalizedPath, protectedPath, StringComparison.OrdinalIgnoreCase));
    }

    private static bool IsPathOrSubPath(string path, string protectedPath, StringComparison comparison)
    {
        if (path.Equals(protectedPath, comparison))
        {
            return true;
        }

        // Trailing separators are trimmed and then one is appended, so a match requires a whole
        // folder name. Both separator forms are accepted.
        var protectedPathWithSeparator = protectedPath.TrimEnd(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });

        return path.StartsWith(protectedPathWithSeparator + Path.DirectorySeparatorChar, comparison) ||
               path.StartsWith(protectedPathWithSeparator + Path.AltDirectorySeparatorChar, comparison);
    }
}
