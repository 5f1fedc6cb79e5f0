namespace Quanero.InstalledFonts.Contracts.Enums;


/// <summary>
/// Represents the progress of the scan for local fonts
/// </summary>
public enum LocalFontsScanStatus
{
    /// <summary>
    /// Listed first, so this is the enum's default value.
    /// </summary>
    NotStarted,
    InProgress,
    Completed,
    Failed
}
