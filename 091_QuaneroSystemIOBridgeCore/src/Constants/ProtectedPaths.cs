namespace Quanero.SystemIOBridge.Core.Constants;

/// <summary>
/// Contains shared constants for protected system paths.
/// </summary>
public static class ProtectedPaths
{
    /// <summary>
    /// Protected Windows system paths that cannot be modified.
    /// </summary>
    internal static readonly HashSet<string> WindowsProtectedPaths = new(StringComparer.OrdinalIgnoreCase)
    {
        Environment.GetFolderPath(Environment.SpecialFolder.Windows),
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "System32")
    };

    /// <summary>
    /// Protected macOS system paths that cannot be modified.
    /// </summary>
    internal static readonly HashSet<string> MacOSProtectedPaths = new(StringComparer.Ordinal)
    {
        "/System", "/usr", "/bin", "/sbin", "/etc", "/var", "/private"
    };
}
