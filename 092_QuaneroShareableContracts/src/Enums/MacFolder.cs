namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Resolved through IPathHelper.GetFolderPath(MacFolder); member order sets integer values.
/// </summary>
public enum MacFolder
{
    UserProfile,
    UserLibrary,
    UserPreferences,
    SystemPreferences,
    UserApplicationSupport,
    SystemLibrary,
    SystemApplicationSupport,
    UsersShared,
    Temp,
    UserFonts,
    SystemFonts,
    Applications,
    LaunchAgents,
    LaunchDaemons

}
