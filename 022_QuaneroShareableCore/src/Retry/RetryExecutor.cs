/*
 * Runs an operation with retries. Failures that a predicate accepts are retried after a delay from
 * an IRetryStrategy. Every attempt before the last is guarded, and the last runs unguarded so its
 * exception reaches the caller. The synchronous form wraps the operation in a completed task and
 * blocks on the async form.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core.Retry;

public class RetryExecutor : IRetryExecutor
{
    private ILogger<RetryExecutor> _logger;

    public RetryExecutor(ILogger<RetryExecutor> logger)
    {
        _logger = logger;
    }

    public async Task<T> ExecuteAsync<T>(
        Func<Task<T>> operation,
        IRetryStrategy retryStrategy,
        Func<Exception, bool>? shouldRetry = null,
        CancellationToken cancellationToken = default)
    {
        var shouldRetryFunc = shouldRetry ?? ShouldRetryDefault;

        // Loop until we reach final attempt
        int attempt = 1;
        // Attempts 1 to MaxAttempts-1 run here; e.g. MaxAttempts 3 gives two guarded tries and
        // then the final call below. A MaxAttempts of 1 or less skips the loop and runs the
        // operation once.
        while (attempt < retryStrategy.MaxAttempts)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                _logger.LogTrace(
                    "Executing operation (attempt {Attempt}/{MaxAttempts})",
                    attempt, retryStrategy.MaxAttempts
                );
                // Exceptions the predicate rejects leave the method at once, without a delay or
                // further attempts.
                return await operation().ConfigureAwait(false);
            }
            catch (Exception ex) when (shouldRetryFunc(ex))
            {
                // The delay is computed from the number of the attempt that just failed, starting
                // at 1.
                TimeSpan delay = retryStrategy.GetDelay(attempt);
                _logger.LogWarning(ex,
                    "Operation failed on attempt {Attempt}/{MaxAttempts}. Retrying in {DelayMs}ms.",
                    attempt, retryStrategy.MaxAttempts, delay.TotalMilliseconds
                );


                // Cancellation during the wait throws from Task.Delay. The token is also checked
                // before each guarded try, but not before the final attempt.
                await Task.Delay(delay, cancellationToken).ConfigureAwait(false);
            }

            attempt++;
        }

        // Final attempt
        _logger.LogTrace(
            "Executing operation (attempt {Attempt}/{MaxAttempts})",
            retryStrategy.MaxAttempts, retryStrategy.MaxAttempts
        );

        return await operation().ConfigureAwait(false);
    }

    public T Execute<T>(
        Func<T> operation,
        IRetryStrategy retryStrategy,
        Func<Exception, bool>? shouldRetry = null,
        CancellationToken cancellationToken = default)
    {
        // A synchronous throw from operation happens inside the lambda and is caught by the same
        // retry filter. The calling thread blocks through all attempts and delays, and GetResult
        // rethrows the last exception without wrapping it.
        return ExecuteAsync(() => Task.FromResult(operation()), retryStrategy, shouldRetry, cancellationToken)
            .GetAwaiter()
            .GetResult();
    }

    /// <summary>
    /// Used when no predicate is passed, so every exception is retried.
    /// </summary>
    private static bool ShouldRetryDefault(Exception _)
    {
        return true;
    }
}
