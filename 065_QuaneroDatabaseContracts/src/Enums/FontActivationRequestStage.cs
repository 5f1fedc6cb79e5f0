namespace Quanero.Database.Contracts.Enums;

public enum FontActivationRequestStage
{
    /// <summary>
    /// Idle is 0, so a request with no stage set reads as Idle.
    /// </summary>
    Idle,
    Initiated,
    WaitingForDownload,
    WaitingForActivation,
    Completed,
    Activating,
    AwaitingFontDownload,
    Complete,
    Completing,
    Conflict,
    Created,
    DownloadFailed,
    Downloading,
    FinishedActivation,
    None,
    ResolvingConflicts,
    Triage,
}
