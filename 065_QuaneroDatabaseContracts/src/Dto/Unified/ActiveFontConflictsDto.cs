using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using PropertyChanged;
using Realms;

namespace Quanero.Database.Contracts.Dto.Unified;

/// <summary>
/// DTO for conflicts that affect active fonts in the closet.
/// </summary>
[MapTo("ActiveFontConflicts")]
public partial class ActiveFontConflictsDto : IRealmObject
{
    /// <summary>
    /// HB is unknown for an active font, we can only fall back on PsName to identify it.
    /// </summary>
    [PrimaryKey]
    [DoNotNotify]
    public string PsName { get; set; }

    [DoNotNotify]
    public DateTimeOffset DetectedAtUtc { get; set; }

    [DoNotNotify]
    public string ConflictType { get; set; }

    /// <summary>
    /// If there's a conflict with a new font/active font family member, those records are here.
    /// </summary>
    public IList<ActiveFontConflictRecordDto> ConflictingRecords { get; } = new List<ActiveFontConflictRecordDto>();

    public ActiveFontConflictsDto() { }

    public ActiveFontConflictsDto(ActiveFontConflicts conflict)
    {
        PsName = conflict.PsName;
        // The value is taken as UTC whatever its Kind; a Local DateTime whose offset isn't zero
        // makes this constructor throw.
        DetectedAtUtc = new DateTimeOffset(conflict.DetectedAtUtc, TimeSpan.Zero);
        ConflictType = conflict.ConflictType.ToString();

        foreach (var record in conflict.ConflictingRecords)
        {
            ConflictingRecords.Add(new ActiveFontConflictRecordDto(record));
        }
    }

    public static ActiveFontConflictsDto FromDomain(ActiveFontConflicts conflict)
    {
        return new ActiveFontConflictsDto(conflict);
    }

    public ActiveFontConflicts ToDomain()
    {
        // Throws if the stored text names no ConflictType member.
        var conflictType = Enum.Parse<ConflictType>(ConflictType);

        var conflictingRecords = new List<ActiveFontConflictRecord>();
        // A null list gives the domain model an empty list, not null.
        if (ConflictingRecords is not null)
        {
            foreach (var record in ConflictingRecords)
            {
                conflictingRecords.Add(record.ToDomain());
            }
        }

        return new ActiveFontConflicts(
            psName: PsName,
            detectedAtUtc: DetectedAtUtc.UtcDateTime,
            conflictType: conflictType,
            conflictingRecords: conflictingRecords);
    }
}
