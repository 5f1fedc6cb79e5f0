/*
 * Declares running an async operation over items in batches of batchSize, with concurrencyLimit
 * defaulting to 1 and an optional comparer.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface IBatchOperationExecutor
{
    Task ExecuteAsync<T>(IEnumerable<T> items,Func<IReadOnlyList<T>, CancellationToken, Task> operation,int batchSize,int concurrencyLimit = 1,IEqualityComparer<T>? comparer = null, CancellationToken cancellationToken = default);
}
