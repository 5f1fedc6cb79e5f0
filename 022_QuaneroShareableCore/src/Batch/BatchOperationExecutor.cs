/*
 * Runs an async operation over a collection in fixed-size batches, several batches at once.
 * Duplicates are removed and the input is read once before any batch starts; then each batch is
 * handed to the operation with a bounded number running concurrently.
 */
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core.Batch;

public sealed class BatchOperationExecutor : IBatchOperationExecutor
{
    public async Task ExecuteAsync<T>(IEnumerable<T> items, Func<IReadOnlyList<T>, CancellationToken, Task> operation, int batchSize, int parallelism = 1, IEqualityComparer<T>? comparer = null, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(items);
        ArgumentNullException.ThrowIfNull(operation);
        if(batchSize < 1)
            throw new ArgumentOutOfRangeException(nameof(batchSize), batchSize, "batchSize must be at least 1.");

        if(parallelism < 1)
            throw new ArgumentOutOfRangeException(nameof(parallelism), parallelism, "parallelism must be at least 1.");

        IEqualityComparer<T> effectiveComparer = comparer ?? EqualityComparer<T>.Default;

        // Distinct keeps the first occurrence of each item in input order, so {a,b,a,c} becomes
        // {a,b,c}.
        List<T> materialized = [.. items.Distinct(effectiveComparer)];

        // Empty or all-duplicate input returns without calling the operation.
        if(materialized.Count == 0)
            return;

        // Chunk leaves the remainder in the last batch: 5 items with batchSize 2 give batches of
        // 2, 2 and 1.
        List<IReadOnlyList<T>> batches = [.. materialized
            .Chunk(batchSize)
            .Select(IReadOnlyList<T> (chunk) => [.. chunk])];

        ParallelOptions parallelOptions = new()
        {
            MaxDegreeOfParallelism = parallelism,
            CancellationToken = cancellationToken
        };

        // The per-iteration token is passed to the operation, so cancelling the caller's token
        // also reaches work already running.
        await Parallel.ForEachAsync(batches, parallelOptions, async (batch, ct) => await operation(batch, ct).ConfigureAwait(false)).ConfigureAwait(false);
    }
}
