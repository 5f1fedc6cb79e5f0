namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Represents common application system paths used across different platforms.
/// Used by <see cref="IPathResolver"/> to get platform-specific locations.
/// </summary>
public enum ApplicationFolder
{
    /// <summary>
    /// Values are implicit from zero, so add new members at the end to keep existing numbers.
    /// </summary>
    Database,
    ApplicationData,
    Fonts,
    Logs,
    SystemLogs,
    SystemApplicationData,
    Config,
    AdminConfig,
    Temp,
    ApplicationInstall,
    Cache,

    ConnectManager
}
