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
    Created,
    DownloadFailed,
    Downloading,
    FinishedActivation,
    None,
    ResolvingConflicts,
    Triage,

    // The stage the download flow hands ready fonts on under (Activating) is the one the activation
    // flow picks up under this name.
    Conflict = Activating,
}
