using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// Per-font row inside a <see cref="FontConflictResolutionAttempt"/>, snapshotting the same fields as <see cref="ActiveFontConflictRecord"/>.
/// </summary>
public class FontConflictResolutionAttemptItem : ActiveFontConflictRecord
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FontConflictResolutionAttemptItem"/> class.
    /// </summary>
    public FontConflictResolutionAttemptItem(
        string activationId,
        string fontName,
        string styleId,
        string fontMd5,
        string fontPath,
        string format,
        string version,
        FontSource source,
        FontProvider provider,
        FontActivationLockReason lockReason,
        DateTime lastActivityTime,
        string itemId,
        ConflictResolutionItemDecision decision,
        ConflictResolutionItemRequestStatus requestStatus,
        FontActivationState activationState)
        : base(
            activationId,
            fontName,
            styleId,
            fontMd5,
            fontPath,
            format,
            version,
            source,
            provider,
            lockReason,
            lastActivityTime)
    {
        // All four values are stored as passed. The snapshot fields go to the base
        // ActiveFontConflictRecord.
        ItemId = itemId;
        Decision = decision;
        RequestStatus = requestStatus;
        ActivationState = activationState;
    }

    /// <summary>
    /// Native unique identifier for this resolution item.
    /// </summary>
    public string ItemId { get; }

    /// <summary>
    /// Current decision status for this specific item (Deactivate or Keep).
    /// </summary>
    public ConflictResolutionItemDecision Decision { get; }

    /// <summary>
    /// Current status of the underlying asynchronous request.
    /// </summary>
    public ConflictResolutionItemRequestStatus RequestStatus { get; }

    /// <summary>
    /// Last verified font activation state of the underlying font.
    /// </summary>
    public FontActivationState ActivationState { get; }

    /// <summary>
    /// Creates a new <see cref="FontConflictResolutionAttemptItem"/> with updated state and request status.
    /// </summary>
    public FontConflictResolutionAttemptItem WithUpdatedStateAndStatus(
        FontActivationState newActivationState,
        ConflictResolutionItemRequestStatus newRequestStatus)
    {
        // Returns a new item and leaves this one unchanged. ItemId, Decision and every snapshot
        // field carry over. The method takes (state, status), but the constructor expects (status,
        // state) at the end, so the arguments are swapped into place here.
        return new FontConflictResolutionAttemptItem(
            ActivationId,
            FontName,
            StyleId,
            FontMd5,
            FontPath,
            Format,
            Version,
            Source,
            Provider,
            LockReason,
            LastActivityTime,
            ItemId,
            Decision,
            newRequestStatus,
            newActivationState);
    }
}
