namespace Quanero.SystemIOBridge.Core.Services;

/// <summary>
/// Determines whether paths are under user home (no elevation needed) or require elevation.
/// </summary>
public static class UserHomeElevationHelper
{
    /// <summary>
    /// Returns true if path is under the given user home directory.
    /// </summary>
    public static bool IsPathUnderUserHome(string path, string userHome, bool ignoreCase)
    {
        // With no home folder known, nothing counts as under it, so callers flag elevation.
        if (string.IsNullOrEmpty(userHome))
            return false;
        var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
        // Normalize the path first, then match on a whole directory boundary.
        return !string.IsNullOrWhiteSpace(path) && IsUnderHome(Path.GetFullPath(path), userHome, comparison);
    }

    private static bool IsUnderHome(string fullPath, string userHome, StringComparison comparison)
    {
        var home = Path.GetFullPath(userHome);
        if (!Path.EndsInDirectorySeparator(home))
            home += Path.DirectorySeparatorChar;
        return fullPath.StartsWith(home, comparison)
            || string.Equals(fullPath + Path.DirectorySeparatorChar, home, comparison);
    }

    /// <summary>
    /// Returns true if any path is outside user home (requires elevation).
    /// Uses Path.GetFullPath to normalize segments (e.g. ..) before checking.
    /// </summary>
    public static bool RequiresElevationForPaths(IEnumerable<string> paths, string userHome, bool ignoreCase)
    {
        // An unknown home folder always requires elevation.
        if (string.IsNullOrEmpty(userHome))
            return true;
        var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
        foreach (var path in paths)
        {
            // Blank entries are skipped. An empty sequence needs no elevation.
            if (string.IsNullOrWhiteSpace(path)) continue;
            // Relative paths are resolved against the current directory.
            var normalized = Path.GetFullPath(path);
            if (!IsUnderHome(normalized, userHome, comparison))
                return true;
        }
        return false;
    }
}
