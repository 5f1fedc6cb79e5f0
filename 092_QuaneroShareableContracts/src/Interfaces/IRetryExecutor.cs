/*
 * Declares running an operation, async or sync, under an IRetryStrategy. shouldRetry can decide
 * per exception whether to retry, and both forms take a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IRetryExecutor
{
    Task<T> ExecuteAsync<T>(Func<Task<T>> operation, IRetryStrategy retryStrategy, Func<Exception, bool>? shouldRetry = null, CancellationToken cancellationToken = default);
    T Execute<T>(Func<T> operation, IRetryStrategy retryStrategy, Func<Exception, bool>? shouldRetry = null, CancellationToken cancellationToken = default);
}
