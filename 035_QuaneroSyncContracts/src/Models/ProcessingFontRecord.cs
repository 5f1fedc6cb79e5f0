/*
 * Holds the working state of one font activation request while it is processed. Identity and
 * origin members (ActivationId, Source, Provider, Action, RawSource, and the initial and target
 * states) are init-only. Stage, status, scope, method, current activation state and results are
 * settable, so later steps can update the same instance in place. Required members must be given
 * in the object initializer.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Sync.Contracts.Models;

public class ProcessingFontRecord
{
    public required string RegistrationHandle { get; set; }

    public required string ActivationId { get; init; }

    public required FontSource Source { get; init; }

    public required FontProvider Provider { get; init; }

    public required FontRegistrationAction Action { get; init; }

    public required FontActivationScope Scope { get; set; }

    public required FontActivationRequestStage Stage { get; set; }

    public required FontRegistrationMethod Method { get; set; }

    public required RequestStatus Status { get; set; }

    public FontActivationRequestErrorCode Error { get; set; }

    public required FontActivationRequest RawSource { get; init; }

    public required FontActivationRecord ActivationRecord { get; set; }

    public string? ConflictResolutionAttemptId { get; set; }

    public int Priority { get; set; }

    public required FontActivationState FontActivationState { get; set; }

    public required FontActivationState InitialActivationState { get; init; }

    public required FontActivationState TargetActivationState { get; init; }

    public required IList<FontRegistrationAction> RequiredActions { get; set; }

    /// <summary>
    /// Read-only GUID created at construction, so each new instance gets a distinct id.
    /// </summary>
    public string RequestId { get; } = Guid.NewGuid().ToString();

    public FontMetaData? MetaData { get; set; }

    public InstalledFontsMetaData? OsMetaData { get; set; }

    public DateTime? CompletedAt { get; set; }

    /// <summary>
    /// These default to empty strings rather than null.
    /// </summary>
    public string FontMd5 { get; set; } = string.Empty;

    public string FontPath { get; set; } = string.Empty;

    public string FontPsName { get; set; } = string.Empty;

    public string ErrorMessage { get; set; } = string.Empty;

    public IEnumerable<FontActivationRecord> ConflictingRecords { get; set; } = [];

    /// <summary>
    /// Defaults to Server unless set.
    /// </summary>
    public Sync.Contracts.Enums.AssetSource AssetSource { get; set; } = Sync.Contracts.Enums.AssetSource.Server;

    // batching-related properties
    public string BatchId { get; set; } = string.Empty;

    /// <summary>
    /// Defaults to this instance's creation time in UTC unless it is overwritten.
    /// </summary>
    public DateTime BatchStartTime { get; set; } = DateTime.UtcNow;
}
