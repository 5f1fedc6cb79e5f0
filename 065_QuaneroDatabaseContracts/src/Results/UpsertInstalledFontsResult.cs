using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Results;

/// <summary>
/// What an installed-fonts upsert changed: counts, the removed activation ids and the records
/// modified, deleted or left stale.
/// </summary>
public record UpsertInstalledFontsResult(
    int Inserted,
    int Updated,
    int DeletedCount,
    IList<string> DeletedActivationIds,
    IList<FontActivationRecord> StaleLocalRecordsNotDeleted,
    IList<FontActivationRecord> ModifiedRecords,
    IList<FontActivationRecord> DeletedRecords);
