using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// Snapshot summary of all current activation record conflicts on named font.
/// </summary>
public class ActiveFontConflicts
{
    /// <summary>
    /// Init constructor.
    /// </summary>
    public ActiveFontConflicts(
        string psName,
        DateTime detectedAtUtc,
        ConflictType conflictType,
        IReadOnlyList<ActiveFontConflictRecord> conflictingRecords
    )
    {
        // Values are stored as passed, with no copy or null check. The list is kept by reference,
        // so later changes to a mutable list the caller passed in show through ConflictingRecords.
        PsName = psName;
        DetectedAtUtc = detectedAtUtc;
        ConflictType = conflictType;
        ConflictingRecords = conflictingRecords;
    }

    /// <summary>
    /// Font name identifier as registered in operating system.
    /// </summary>
    public string PsName { get; }

    /// <summary>
    /// When conflict was last detected.
    /// </summary>
    public DateTime DetectedAtUtc { get; }

    /// <summary>
    /// Type of font conflict detected.
    /// </summary>
    public ConflictType ConflictType { get; }

    /// <summary>
    /// Records marked as in conflict and currently not eligible for operation.
    /// </summary>
    public IReadOnlyList<ActiveFontConflictRecord> ConflictingRecords { get; }
}
