namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Resolved by IPathHelper.GetFolderPath(WinFolder), which is separate from the MacFolder overload.
/// </summary>
public enum WinFolder
{
    LocalApplicationData,
    RoamingApplicationData,
    ProgramData,
    Temp,
    ProgramFiles,
    UserProfile,

    // Other spellings used by callers; same values as above. Add new distinct members above this
    // block.
    LocalAppData = LocalApplicationData,
    RoamingAppData = RoamingApplicationData,
    UserApplicationData = RoamingApplicationData,
    TempDir = Temp,
}
