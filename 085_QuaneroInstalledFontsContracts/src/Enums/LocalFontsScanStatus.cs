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
    Failed,

    // Names the callers use for the same states.
    Started = InProgress,
    BackgroundDetectionEnded = Completed
}
