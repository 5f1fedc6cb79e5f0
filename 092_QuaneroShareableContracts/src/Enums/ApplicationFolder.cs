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

    ConnectManager,
    UserWorkspace,

    // Other spellings used by callers; same values as above. Add new distinct members above this
    // block.
    AppData = ApplicationData,
    CurrentUserLocalApp = ApplicationData,
    ProgramDataApp = SystemApplicationData,
    FontDownloads = Fonts,
    UserLogs = Logs,
    UserConfigs = Config,
    AdminConfigs = AdminConfig,
    Applications = ApplicationInstall,
    Application = ApplicationInstall,
    ApplicationExeFolder = ApplicationInstall,
    Root = ApplicationInstall,
    Products = ApplicationInstall,
    PelleMex = ApplicationInstall,
    VallaniaApplication = ApplicationInstall,
    PelleMexManager = ConnectManager,
}
