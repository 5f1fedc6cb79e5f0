using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Core.Constants;

namespace Quanero.SystemIOBridge.Core.Helpers;

/// <summary>
/// Validates if a normalized path is a protected system directory on macOS.
/// </summary>
public class MacProtectedPathsValidator : IProtectedPathsValidator
{
    /// <summary>
    /// Determines whether the specified normalized path is a protected macOS directory.
    /// </summary>
    /// <param name="normalizedPath">The normalized path to check.</param>
    /// <returns>True if the path is protected; otherwise, false.</returns>
    /// <exception cref="ArgumentNullException">Thrown when normalizedPath is null or whitespace.</exception>
    public bool IsProtectedPath(string normalizedPath)
    {
        // Empty or whitespace input also throws ArgumentNullException, not ArgumentException.
        if (string.IsNullOrWhiteSpace(normalizedPath))
        {
            throw new ArgumentNullException(nameof(normalizedPath));
        }

        // Comparison is case-sensitive. A path matches when it equals a protected root or lies
        // under it: "/usr/local" matches, while "/usrdata" and "/USR" do not.
        return ProtectedPaths.MacOSProtectedPaths.Any(protectedPath => IsPathOrSubPath(normalizedPath, protectedPath, StringComparison.Ordinal));
    }

    private static bool IsPathOrSubPath(string path, string protectedPath, StringComparison comparison)
    {
        if (path.Equals(protectedPath, comparison))
        {
            return true;
        }

        // Trailing separators are trimmed and then one is appended, so the prefix test stops at a
        // folder boundary.
        var protectedPathWithSeparator = protectedPath.TrimEnd(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });

        return path.StartsWith(protectedPathWithSeparator + Path.DirectorySeparatorChar, comparison) ||
               path.StartsWith(protectedPathWithSeparator + Path.AltDirectorySeparatorChar, comparison);
    }
}
