namespace Quanero.Analytics.Contracts.Models;

/// <summary>
/// Result of workspace switch operation for analytics
/// </summary>
public sealed record WorkspaceSwitchAnalytics
{
    /// <summary>
    /// Source organization ID.
    /// </summary>
    public string? SourceOrg { get; init; }

    /// <summary>
    /// Target organization ID.
    /// </summary>
    public string? TargetOrg { get; init; }

    /// <summary>
    /// Number of fonts cleaned from source workspace.
    /// </summary>
    public int? CleanedFonts { get; init; }

    /// <summary>
    /// Number of fonts skipped during cleanup.
    /// </summary>
    public int? SkippedFonts { get; init; }

    /// <summary>
    /// Number of fonts that failed to clean up.
    /// </summary>
    public int? CleanFailedFonts { get; init; }

    /// <summary>
    /// Number of fonts successfully activated in the target workspace.
    /// </summary>
    public int? ActivatedFonts { get; init; }

    /// <summary>
    /// Number of fonts that failed to activate in the target workspace.
    /// </summary>
    public int? ActivationFailedFonts { get; init; }

    /// <summary>
    /// Total time elapsed for the switch operation, in milliseconds.
    /// </summary>
    public long? TimeElapsed { get; init; }
}
