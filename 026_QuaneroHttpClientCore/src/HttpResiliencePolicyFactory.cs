/*
 * Builds Polly policies from an HttpConfig: a circuit breaker and a retry policy, each of which
 * logs its state changes. The breaker counts transient HTTP failures, meaning
 * HttpRequestException, 5xx and 408. The retry handles only selected socket failures and waits
 * with jittered backoff.
 */
using Microsoft.Extensions.Logging;
using Quanero.HttpClient.Contracts.Config;
using Quanero.HttpClient.Contracts.Interfaces;
using Polly;
using Polly.Extensions.Http;

namespace Quanero.HttpClient.Core;

public class HttpResiliencePolicyFactory : IHttpResiliencePolicyFactory
{
    private readonly ILogger<HttpResiliencePolicyFactory> _logger;
    public HttpResiliencePolicyFactory(ILogger<HttpResiliencePolicyFactory> logger)
    {
        _logger = logger;
    }
    public IAsyncPolicy<HttpResponseMessage> GetCircuitBreakerPolicy(HttpConfig config)
    {
        // The circuit opens after AllowedFailuresBeforeBreak consecutive handled failures. It
        // rejects calls for DurationOfBreakMilliseconds, then lets one trial call through in the
        // half-open state.
        return HttpPolicyExtensions
            .HandleTransientHttpError()
            .CircuitBreakerAsync(
                config.AllowedFailuresBeforeBreak,
                TimeSpan.FromMilliseconds(config.DurationOfBreakMilliseconds),
                onBreak: (outcome, breakDelay) =>
                {
                    // When the break was caused by a failing status code, not an exception,
                    // outcome.Exception is null and the message logs as empty.
                    _logger.LogWarning("Circuit broken! Break for {BreakDelay}s due to: {ExceptionMessage}", breakDelay.TotalSeconds, outcome.Exception?.Message);
                },
                onReset: () => _logger.LogWarning("Circuit reset! Ready to send requests again."),
                onHalfOpen: () => _logger.LogWarning("Circuit in half-open state. Testing connection...")
            );
    }

    public IAsyncPolicy<HttpResponseMessage> GetRetryPolicy(HttpConfig config)
    {
        var maxDelay = TimeSpan.FromMilliseconds(config.RetryBackoffMaxMilliseconds);
        // This yields RetryCount jittered delays around the base. Each delay is capped, so with
        // base 200, count 3 and max 1000, a generated 1400ms wait becomes 1000ms.
        var jitteredDelays = Polly.Contrib.WaitAndRetry.Backoff
            .DecorrelatedJitterBackoffV2(TimeSpan.FromMilliseconds(config.RetryBackoffBaseMilliseconds), config.RetryCount)
            .Select(delay => delay > maxDelay ? maxDelay : delay);

        // Only exceptions are retried, never status codes, so a 503 response passes straight
        // through.
        return Policy<HttpResponseMessage>
            .Handle<System.Net.Sockets.SocketException>(SocketExceptionHelper.ShouldRetrySocket)
            .Or<HttpRequestException>(ex =>
            {
                // Retry if the underlying exception is a retryable socket exception
                var socketEx = ex.InnerException as System.Net.Sockets.SocketException;
                // An HttpRequestException is retried only when it wraps a SocketException with
                // ConnectionAborted, ConnectionReset or NotConnected.
                return socketEx != null && SocketExceptionHelper.ShouldRetrySocket(socketEx);
            })
            .WaitAndRetryAsync(
                jitteredDelays,
                onRetry: (outcome, timeSpan, retryCount, context) =>
                {
                    _logger.LogWarning("Retry attempt {RetryCount} after {Delay}ms due to: {ExceptionMessage}", retryCount, timeSpan.TotalMilliseconds, outcome.Exception?.Message);
                });
    }
}
