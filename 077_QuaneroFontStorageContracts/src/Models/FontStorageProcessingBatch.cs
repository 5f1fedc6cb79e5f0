/*
 * Item batch with an outcome, built by two factories: Ok wraps items, Failed keeps the source
 * exception with no items.
 */
using Quanero.FontStorage.Contracts.Enums;

namespace Quanero.FontStorage.Contracts.Models;

public sealed class FontStorageProcessingBatch
{
    public IList<FontStorageProcessingItem> Items { get; init; } = new List<FontStorageProcessingItem>();
    public FontStorageBatchOutcome Outcome { get; init; }
    public Exception? SourceException { get; init; }
    public DateTimeOffset SourceStartTime { get; init; }

    /// <summary>
    /// Reuses the caller's list when it is already an IList, so later changes to that list show in
    /// the batch; other sequences are copied once.
    /// </summary>
    public static FontStorageProcessingBatch Ok(
        IEnumerable<FontStorageProcessingItem> items,
        DateTimeOffset sourceStartTime) => new()
    {
        Items = items is IList<FontStorageProcessingItem> list ? list : items.ToList(),
        Outcome = FontStorageBatchOutcome.Ok,
        SourceStartTime = sourceStartTime
    };

    public static FontStorageProcessingBatch Failed(Exception ex, DateTimeOffset sourceStartTime) => new()
    {
        Items = new List<FontStorageProcessingItem>(),
        Outcome = FontStorageBatchOutcome.SourceFailed,
        SourceException = ex,
        SourceStartTime = sourceStartTime
    };
}
