/*
 * Asks another process over the ZeroMQ dealer for a username and password for a given proxy URI,
 * then waits for the matching reply. A per-call correlation ID and a TaskCompletionSource link the
 * asynchronous MessageReceived event back to the waiting call. The handler is subscribed before
 * the request is sent and removed in a finally block, so the reply cannot slip past and handlers
 * do not pile up across calls. Every failure returns null instead of throwing: no connection, a
 * refused send, a bad or unsuccessful reply, a timeout, or caller cancellation. The one exception
 * is a relative URI, which throws.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;
using Quanero.ConnectUpdater.Configuration.Options;
using Quanero.ConnectUpdater.Utils;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.ConnectUpdater.Services;

/// <summary>
/// Requests proxy credentials from the background service over <see cref="IZeroMqClient"/>.
/// </summary>
public class ProxyCredentialRequester : IProxyCredentialRequester
{
    private readonly IZeroMqClient m_zeroMqClient;
    private readonly IJsonParser m_jsonParser;
    private readonly IOptions<ProxyCredentialRequestOptions> m_options;
    private readonly ILogger<ProxyCredentialRequester> m_logger;

    private const string ConnectServiceTarget = "MT_BG_SERVICE";
    private const string GetProxyCredentialsEvent = "GET_PROXY_CREDENTIALS";
    private const string GetProxyCredentialsResponseEvent = "GET_PROXY_CREDENTIALS_RESPONSE";

    public ProxyCredentialRequester(
        IZeroMqClient zeroMqClient,
        IJsonParser jsonParser,
        IOptions<ProxyCredentialRequestOptions> options,
        ILogger<ProxyCredentialRequester> logger)
    {
        m_zeroMqClient = zeroMqClient;
        m_jsonParser = jsonParser;
        m_options = options;
        m_logger = logger;
    }

    /// <inheritdoc />
    public async Task<ProxyCredentials?> RequestProxyCredentialsAsync(Uri proxyServerUri, CancellationToken cancellationToken = default)
    {
        // This check runs before the URI is validated, so a disconnected client returns null even
        // when the URI is relative.
        if (!m_zeroMqClient.IsConnected)
        {
            m_logger.LogDebug("ZeroMQ client is not connected; cannot request proxy credentials");
            return null;
        }

        if (!proxyServerUri.IsAbsoluteUri)
            throw new ArgumentException("Proxy URI must be absolute", nameof(proxyServerUri));

        // Each call gets a fresh GUID, so concurrent requests can share the single MessageReceived
        // event without taking each other's replies.
        var correlationId = Guid.NewGuid().ToString();
        // RunContinuationsAsynchronously stops the awaiting code from running inline on whatever
        // thread raises MessageReceived and completes the task.
        var tcs = new TaskCompletionSource<ProxyCredentials?>(TaskCreationOptions.RunContinuationsAsynchronously);

        void OnMessage(object? _, ZeroMqMessageEventArgs e)
        {
            // Only the response event carrying this call's correlation ID gets through. Both
            // comparisons are ordinal, so case must match exactly.
            if (!GetProxyCredentialsResponseEvent.Equals(e.EventType, StringComparison.Ordinal) ||
                !string.Equals(e.CorrelationId, correlationId, StringComparison.Ordinal))
                return;

            try
            {
                var response = m_jsonParser.Deserialize<ZmqGetProxyCredentialsResponse>(e.Data);
                if (response == null)
                {
                    // TrySetResult is used rather than SetResult, so a second reply with the same
                    // ID after completion is ignored instead of throwing.
                    tcs.TrySetResult(null);
                    return;
                }

                if (!response.Success)
                {
                    tcs.TrySetResult(null);
                    return;
                }

                var credentials = ProxyCredentials.Create(response.Username, response.Password);
                tcs.TrySetResult(credentials);
            }
            catch
            {
                // Any exception while parsing the reply or building the credentials completes the
                // task with null, so it does not propagate to the code raising the event.
                tcs.TrySetResult(null);
            }
        }

        // The handler is subscribed before SendEvent, so a fast reply is still seen.
        m_zeroMqClient.MessageReceived += OnMessage;

        try
        {
            var request = new ZmqGetProxyCredentialsPayload { ProxyUri = proxyServerUri.AbsoluteUri };
            var json = m_jsonParser.Serialize(request);
            if (!m_zeroMqClient.SendEvent(ConnectServiceTarget, GetProxyCredentialsEvent, json, correlationId))
            {
                m_logger.LogDebug("Failed to send {EventName}, CorrelationId: {CorrelationId}", GetProxyCredentialsEvent, correlationId);
                return null;
            }

            // A zero or negative TimeoutSeconds falls back to 5 seconds. For example, 0 gives a 5
            // s wait and 12 gives a 12 s wait.
            var timeoutSec = m_options.Value.TimeoutSeconds > 0 ? m_options.Value.TimeoutSeconds : 5;
            using var timeoutCts = new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSec));
            // The linked token ends the wait on whichever fires first, the caller's token or the
            // timeout.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, timeoutCts.Token);
            try
            {
                var result = await tcs.Task.WaitAsync(linkedCts.Token).ConfigureAwait(false);
                return result;
            }
            catch (OperationCanceledException)
            {
                // Timeout and caller cancellation are not told apart; both return null.
                return null;
            }
        }
        finally
        {
            // Unsubscribing in finally covers the send-failure return, the normal return and the
            // cancellation return alike.
            m_zeroMqClient.MessageReceived -= OnMessage;
        }
    }
}

internal sealed class ZmqGetProxyCredentialsPayload
{
    public required string ProxyUri { get; set; }
}

internal sealed class ZmqGetProxyCredentialsResponse
{
    public bool Success { get; set; }
    public string? Username { get; set; }
    public string? Password { get; set; }
    public string? ErrorMessage { get; set; }
}
