/*
 * Fetches the current user id and company id by sending a GET_UPDATER_CONTEXT request through the
 * ZeroMQ client and awaiting the matching reply. Each request registers a completion source under
 * a new correlation id. The MessageReceived handler, subscribed in the constructor and removed in
 * Dispose, completes the source whose id matches an incoming GET_UPDATER_CONTEXT_RESPONSE. A
 * missing connection, a failed send, a parse error, a timeout or a cancellation each produce an
 * unsuccessful result with empty ids instead of an exception.
 */
using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;
using Quanero.ConnectUpdater.Models;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.ConnectUpdater.Services
{
    /// <summary>
    /// Requests current user identity (userId, companyId) from MT_BG_SERVICE via ZMQ
    /// GET_UPDATER_CONTEXT.
    /// </summary>
    public sealed class ConnectIdentityService : IConnectIdentityService, IDisposable
    {
        /// <summary>
        /// Upper bound on waiting for a reply; reaching it makes GetContextAsync return the
        /// unsuccessful empty result.
        /// </summary>
        private const int DefaultTimeoutMs = 8000;

        /// <summary>
        /// Case-insensitive matching lets replies use camelCase or PascalCase property names.
        /// </summary>
        private static readonly System.Text.Json.JsonSerializerOptions _jsonOpts = new()
        {
            PropertyNameCaseInsensitive = true
        };

        private readonly IZeroMqClient _zeroMqClient;
        private readonly ILogger<ConnectIdentityService> _logger;
        /// <summary>
        /// Maps each correlation id to its waiting request's completion source. Entries are added
        /// before the send and removed in GetContextAsync's finally block, so a reply arriving
        /// after that is ignored.
        /// </summary>
        private readonly ConcurrentDictionary<string, TaskCompletionSource<UpdaterContextIds>> _pending = new();
        private readonly string _emptyJson = "{}";
        private bool _disposed;

        public ConnectIdentityService(IZeroMqClient zeroMqClient, ILogger<ConnectIdentityService> logger)
        {
            _zeroMqClient = zeroMqClient;
            _logger = logger;

            _zeroMqClient.MessageReceived += OnMessageReceived;
        }

        public async Task<UpdaterContextIds> GetContextAsync(CancellationToken cancellationToken = default)
        {
            if (!_zeroMqClient.IsConnected)
            {
                _logger.LogWarning("ZMQ not connected; skipping identity request");
                return new UpdaterContextIds(string.Empty, string.Empty, false);
            }

            string correlationId = Guid.NewGuid().ToString();
            // Continuations run asynchronously so the awaiting caller does not resume on the
            // thread that raised MessageReceived.
            TaskCompletionSource<UpdaterContextIds> tcs = new TaskCompletionSource<UpdaterContextIds>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Registered before sending so that a reply arriving immediately still finds its
            // entry.
            _pending[correlationId] = tcs;

            try
            {
                bool sent = _zeroMqClient.SendEvent("MT_BG_SERVICE", "GET_UPDATER_CONTEXT", _emptyJson, correlationId);

                if (!sent)
                {
                    _logger.LogWarning("Failed to send GET_UPDATER_CONTEXT, CorrelationId: {CorrelationId}", correlationId);
                    return new UpdaterContextIds(string.Empty, string.Empty, false);
                }

                // WaitAsync throws TimeoutException after 8000 ms and OperationCanceledException
                // when the caller's token fires.
                UpdaterContextIds result = await tcs.Task.WaitAsync(TimeSpan.FromMilliseconds(DefaultTimeoutMs), cancellationToken).ConfigureAwait(false);

                return result;
            }
            catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
            {
                // Reached only for cancellations not caused by the caller's token. A caller
                // cancellation fails this filter and falls to the general handler below, which
                // logs it and returns the same empty result.
                return new UpdaterContextIds(string.Empty, string.Empty, false);
            }
            catch (TimeoutException)
            {
                return new UpdaterContextIds(string.Empty, string.Empty, false);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error waiting for GET_UPDATER_CONTEXT, CorrelationId: {CorrelationId}", correlationId ?? "N/A");

                return new UpdaterContextIds(string.Empty, string.Empty, false);
            }
            finally
            {
                // Removal on every path keeps the map from growing with abandoned requests.
                _pending.TryRemove(correlationId, out _);
            }
        }

        private void OnMessageReceived(object? sender, ZeroMqMessageEventArgs e)
        {
            if (e.EventType != "GET_UPDATER_CONTEXT_RESPONSE")
            {
                return;
            }

            // Replies with an unknown or already removed correlation id are dropped.
            if (!_pending.TryGetValue(e.CorrelationId, out TaskCompletionSource<UpdaterContextIds>? tcs))
            {
                return;
            }

            try
            {
                // Blank payloads are parsed as an empty object, which yields a record with Success
                // false and null ids.
                UpdaterContextWireDto? dto = System.Text.Json.JsonSerializer.Deserialize<UpdaterContextWireDto>(
                    string.IsNullOrWhiteSpace(e.Data) ? "{}" : e.Data,
                    _jsonOpts);

                if (dto is null)
                {
                    // A JSON null payload deserializes to null and is reported as an unsuccessful
                    // result.
                    tcs.TrySetResult(new UpdaterContextIds(string.Empty, string.Empty, false));

                    return;
                }

                // TrySetResult ignores a second completion, so a duplicate reply for the same id
                // has no effect.
                tcs.TrySetResult(new UpdaterContextIds(dto.UserId ?? string.Empty, dto.CompanyId ?? string.Empty, dto.Success));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to parse GET_UPDATER_CONTEXT response, CorrelationId: {CorrelationId}", e.CorrelationId ?? "N/A");

                tcs.TrySetResult(new UpdaterContextIds(string.Empty, string.Empty, false));
            }
        }

        /// <summary>
        /// Only unsubscribes the handler; requests still pending are left to time out.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _zeroMqClient.MessageReceived -= OnMessageReceived;
            _disposed = true;
        }

        /// <summary>
        /// Wire shape of the reply. ErrorMessage is read from the payload but not used by the
        /// handler.
        /// </summary>
        private sealed record UpdaterContextWireDto(
            bool Success,
            string UserId,
            string CompanyId,
            string? ErrorMessage = null);
    }
}
