using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Realms;

namespace Quanero.Database.Contracts.Dto.Unified;

[MapTo("FontConflictResolutionAttempts")]
[Preserve(AllMembers = true)]
public partial class FontConflictResolutionAttemptDto : IRealmObject
{
    [PrimaryKey]
    public string AttemptId { get; set; } = string.Empty;

    public string UserId { get; set; } = string.Empty;

    public string PsName { get; set; } = string.Empty;

    public string DetectedBy { get; set; } = string.Empty;

    public DateTimeOffset DetectedAtUtc { get; set; }

    public string ConflictType { get; set; } = string.Empty;

    public string AggregateOutcome { get; set; } = string.Empty;

    public DateTimeOffset? FinalizedAtUtc { get; set; }

    /// <summary>
    /// Getter-only so Realm owns the collection; items are appended to it rather than replaced.
    /// </summary>
    public IList<FontConflictResolutionAttemptItemDto> Items { get; } = new List<FontConflictResolutionAttemptItemDto>();

    public ResolutionDetailsDto? ResolutionDetails { get; set; }

    /// <summary>
    /// Realm needs a parameterless constructor to materialize stored objects.
    /// </summary>
    public FontConflictResolutionAttemptDto()
    {
    }

    public FontConflictResolutionAttemptDto(FontConflictResolutionAttempt attempt)
    {
        AttemptId = attempt.AttemptId;
        UserId = attempt.UserId;
        PsName = attempt.PsName;
        DetectedBy = attempt.DetectedBy.ToString();
        // The domain time is stored with zero offset, so it is read back as UTC.
        DetectedAtUtc = new DateTimeOffset(attempt.DetectedAtUtc, TimeSpan.Zero);
        ConflictType = attempt.ConflictType.ToString();
        AggregateOutcome = attempt.AggregateOutcome.ToString();
        FinalizedAtUtc = attempt.FinalizedAtUtc.HasValue
            ? new DateTimeOffset(attempt.FinalizedAtUtc.Value, TimeSpan.Zero)
            : null;
        ResolutionDetails = new ResolutionDetailsDto(attempt.ResolutionDetails);

        foreach (var item in attempt.Items)
        {
            Items.Add(new FontConflictResolutionAttemptItemDto(item));
        }
    }

    public static FontConflictResolutionAttemptDto FromDomain(FontConflictResolutionAttempt attempt) => new(attempt);

    public FontConflictResolutionAttempt ToDomain()
    {
        // Enum.Parse is case-sensitive and throws if the stored name no longer matches a member,
        // so renaming an enum member breaks reading existing records.
        var detectedBy = Enum.Parse<ConflictResolutionDetectedBy>(DetectedBy);
        var conflictType = Enum.Parse<ConflictType>(ConflictType);
        var aggregateOutcome = Enum.Parse<ConflictResolutionAttemptAggregateOutcome>(AggregateOutcome);
        var items = new List<FontConflictResolutionAttemptItem>();
        if (Items is not null)
        {
            foreach (var item in Items)
            {
                items.Add(item.ToDomain());
            }
        }

        // A record with no details falls back to ResolutionDetails.Default instead of null.
        var details = ResolutionDetails?.ToDomain() ?? Models.Unified.ResolutionDetails.Default;

        // UtcDateTime returns DateTime values with Kind set to Utc, and a missing finalization
        // time stays null.
        return new FontConflictResolutionAttempt(
            AttemptId,
            UserId,
            PsName,
            detectedBy,
            DetectedAtUtc.UtcDateTime,
            conflictType,
            aggregateOutcome,
            FinalizedAtUtc?.UtcDateTime,
            items,
            details
        );
    }
}
