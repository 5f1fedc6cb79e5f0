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
    UserProfile
}
