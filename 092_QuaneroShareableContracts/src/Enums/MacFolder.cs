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
    LaunchDaemons,

    // Other spellings used by callers; same values as above ("Library..." names are the
    // system-wide /Library folders). Add new distinct members above this block.
    UserHome = UserProfile,
    Home = UserProfile,
    ApplicationSupport = UserApplicationSupport,
    LibraryPreferences = SystemPreferences,
    SharedForAllUsers = UsersShared,
    TempDir = Temp,
    UserHomeFonts = UserFonts,
    Fonts = UserFonts,
    LibraryFonts = SystemFonts,
    SystemApplications = Applications,
    SystemAgents = LaunchAgents,
    LaunchAgentsForAllUsers = LaunchAgents,
    SystemDaemons = LaunchDaemons,
}
