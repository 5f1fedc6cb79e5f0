/*
 * Groups processing records and their conflict resolution attempts; each new batch gets a fresh
 * GUID id and a UTC creation time.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Sync.Contracts.Models;

public class FontRegistrationBatch
{
    public IList<ProcessingFontRecord> Records { get; set; } = [];

    public IList<FontConflictResolutionAttempt> ConflictResolutionAttempts { get; set; } = [];

    public string BatchId { get; set; } = Guid.NewGuid().ToString();

    public DateTime CreatedAt { get; init; } = DateTime.UtcNow;
}
