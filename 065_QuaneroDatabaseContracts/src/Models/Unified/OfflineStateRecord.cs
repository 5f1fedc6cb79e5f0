namespace Quanero.Database.Contracts.Models.Unified;

using Quanero.Database.Contracts.Enums;

// Global (single-row, Id = "current") Realm record for offline mode state.
// The enum it replaces was process-local static; this makes it survive restarts.
public record OfflineStateRecord
{
    /// <summary>
    /// This fixed default keeps every write on the same single row. Changing it would leave the
    /// stored state under the old key.
    /// </summary>
    public string Id { get; init; } = "current";

    public bool IsOnline { get; init; } = true;

    public DateTimeOffset UpdatedAt { get; init; } = DateTimeOffset.UtcNow;
}
