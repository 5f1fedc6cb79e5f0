using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// Represents a recorded font process record that is presently in conflict making it ineligible for activation. 
/// </summary>
public class ActiveFontConflictRecord
{
    /// <summary>
    /// Optional instantiation constructor.
    /// </summary>
    public ActiveFontConflictRecord(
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
        DateTime lastActivityTime
    )
    {
        // Values are stored exactly as passed, with no null or empty checks. Snapshot fields such
        // as FontName, Format and Version can therefore be empty strings, and the Create factory
        // always leaves them empty.
        ActivationId = activationId;
        FontName = fontName;
        StyleId = styleId;
        FontMd5 = fontMd5;
        FontPath = fontPath;
        Format = format;
        Version = version;
        Source = source;
        Provider = provider;
        LockReason = lockReason;
        LastActivityTime = lastActivityTime;
    }

    /// <summary>
    /// Reference identifier for a conflicting font.
    /// </summary>
    public string ActivationId { get; }

    /// <summary>
    /// Font name of the conflicting entry.
    /// </summary>
    public string FontName { get; }

    /// <summary>
    /// Style identifier of the conflicting record.
    /// </summary>
    public string StyleId { get; }

    /// <summary>
    /// Unique content identifier of the conflicting record.
    /// </summary>
    public string FontMd5 { get; }

    /// <summary>
    /// Path reference for the conflicting record.
    /// </summary>
    public string FontPath { get; }

    /// <summary>
    /// Format of the conflicting record.
    /// </summary>
    public string Format { get; }

    /// <summary>
    /// Version of the conflicting record.
    /// </summary>
    public string Version { get; }

    /// <summary>
    /// Source of the conflicting record.
    /// </summary>
    public FontSource Source { get; }

    /// <summary>
    /// Potential font management system that is in conflict.
    /// </summary>
    public FontProvider Provider { get; }

    /// <summary>
    /// Reason flagged for conflict of activation.
    /// </summary>
    public FontActivationLockReason LockReason { get; }

    /// <summary>
    /// When conflict was last flagged.
    /// </summary>
    public DateTime LastActivityTime { get; }

    /// <summary>
    /// Creates conflict record out of corresponding font activation record.
    /// </summary>
    /// <param name="record">Source font activation record.</param>
    /// <returns>New conflict record out of an existing font activation record.</returns>
    public static ActiveFontConflictRecord Create(FontActivationRecord record)
    {
        // Only the identity, content hash, path, origin and lock fields come from the activation
        // record. FontName, StyleId, Format and Version are set to empty strings, so callers that
        // need them must use the constructor. LastActivityTime takes LastUserActionTime, which the
        // activation record never leaves at default: its constructor replaces default with the
        // current UTC time.
        return new ActiveFontConflictRecord(
            record.ActivationId,
            string.Empty,
            string.Empty,
            record.FontMd5,
            record.FontPath,
            string.Empty,
            string.Empty,
            record.Source,
            record.Provider,
            record.LockReason,
            record.LastUserActionTime
        );
    }
}
