/*
 * Issues get, set and clear requests for an app-deprecated-and-blocked flag over a shared ZeroMQ
 * client and turns the asynchronous replies into awaitable results. Each call registers a
 * TaskCompletionSource under a fresh GUID correlation id before sending. It then waits up to
 * DefaultTimeoutMs for OnMessageReceived to complete that source when a reply with the same id
 * arrives. Three dictionaries keep get, set and clear waiters apart, and each call removes its own
 * entry when it ends, so a reply that arrives later finds nothing and is dropped. The constructor
 * subscribes to the client's event and Dispose unsubscribes it.
 */
using System.Collections.Concurrent;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
namespace Quanero.ConnectUpdater.Services;
/// <summary>
/// Sends GET/SET/CLEAR_APP_DEPRECATED_BLOCKED to ConnectService with correlation; waits up to 8s for the response.
/// </summary>
public sealed class ConnectServiceAppDeprecatedBlocked : IConnectServiceAppDeprecatedBlocked, IDisposable
{
   private const int DefaultTimeoutMs = 8000;
   private static readonly JsonSerializerOptions _serializeOpts = new()
   {
      PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
   };
   private static readonly JsonSerializerOptions _deserializeOpts = new()
   {
      PropertyNameCaseInsensitive = true,
   };
   private readonly IZeroMqClient _zeroMqClient;
   private readonly ILogger<ConnectServiceAppDeprecatedBlocked> _logger;
   private bool _disposed;
   /// <summary>
   /// Keyed by correlation id. The request methods write these dictionaries and the client's
   /// MessageReceived handler reads them, possibly on another thread, so they are concurrent
   /// dictionaries.
   /// </summary>
   private readonly ConcurrentDictionary<string, TaskCompletionSource<AppDeprecatedBlockedGetOutcome>> _pendingGet = new();
   private readonly ConcurrentDictionary<string, TaskCompletionSource<bool>> _pendingSet = new();
   private readonly ConcurrentDictionary<string, TaskCompletionSource<bool>> _pendingClear = new();
   private readonly string _emptyJson = "{}";

   public ConnectServiceAppDeprecatedBlocked(IZeroMqClient zeroMqClient, ILogger<ConnectServiceAppDeprecatedBlocked> logger)
   {
      _zeroMqClient = zeroMqClient;
      _logger = logger;
      _zeroMqClient.MessageReceived += OnMessageReceived;
   }

   /// <summary>
   /// Serialized with camelCase names, so SetBody(true, "x") becomes
   /// {"appDeprecatedAndBlocked":true,"blockedAtAppVersion":"x"}.
   /// </summary>
   private sealed record SetBody(bool AppDeprecatedAndBlocked, string BlockedAtAppVersion);

   /// <summary>
   /// Reply shape for GET, read case-insensitively; properties missing from the reply stay false or
   /// null.
   /// </summary>
   private sealed record GetWire
   {
      public bool Success { get; init; }

      public bool AppDeprecatedAndBlocked { get; init; }

      public string? BlockedAtAppVersion { get; init; }

      public string? ErrorMessage { get; init; }
   }

   private sealed record MutWire
   {
      public bool Success { get; init; }

      public string? ErrorMessage { get; init; }
   }

   public async Task<AppDeprecatedBlockedGetOutcome> GetAsync(CancellationToken cancellationToken = default)
   {
      if (!_zeroMqClient.IsConnected)
      {
         _logger.LogWarning("ZMQ not connected; skipping GET_APP_DEPRECATED_BLOCKED");
         // Failures detected on this side pass false as the first argument, while
         // OnMessageReceived passes true, so callers can tell a missing reply from a reply that
         // reported failure.
         return new AppDeprecatedBlockedGetOutcome(false, false, false, string.Empty);
      }

      var correlationId = Guid.NewGuid().ToString();
      // Continuations run asynchronously, so the awaiting caller does not resume on the thread
      // raising MessageReceived while the handler is still running.
      var tcs = new TaskCompletionSource<AppDeprecatedBlockedGetOutcome>(TaskCreationOptions.RunContinuationsAsynchronously);
      // Registered before sending, so a reply that arrives quickly still finds its waiter.
      _pendingGet[correlationId] = tcs;

      try
      {
         var sent = _zeroMqClient.SendEvent("MT_BG_SERVICE", "GET_APP_DEPRECATED_BLOCKED", _emptyJson, correlationId);
         if (!sent)
         {
            _logger.LogWarning("Failed to send GET_APP_DEPRECATED_BLOCKED, CorrelationId: {CorrelationId}", correlationId);
            return new AppDeprecatedBlockedGetOutcome(false, false, false, string.Empty);
         }

         // Task.WaitAsync throws TimeoutException after 8000 ms. That exception falls into the
         // general catch below, which logs it and returns the failure outcome.
         var outcome = await tcs.Task.WaitAsync(TimeSpan.FromMilliseconds(DefaultTimeoutMs), cancellationToken).ConfigureAwait(false);
         return outcome;
      }
      catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
      {
         // Reached only for a cancellation not raised by the caller's token. A cancelled caller
         // token is caught by the general handler, logged, and also yields the failure outcome.
         return new AppDeprecatedBlockedGetOutcome(false, false, false, string.Empty);
      }
      catch (Exception ex)
      {
         _logger.LogError(ex, "Error waiting for GET_APP_DEPRECATED_BLOCKED, CorrelationId: {CorrelationId}", correlationId ?? "N/A");
         return new AppDeprecatedBlockedGetOutcome(false, false, false, string.Empty);
      }
      finally
      {
         // Runs on every exit path, including the not-sent return, so no waiter outlives its call.
         _pendingGet.TryRemove(correlationId, out _);
      }
   }

   public async Task<bool> SetAsync(
      bool appDeprecatedAndBlocked,
      string blockedAtAppVersion,
      CancellationToken cancellationToken = default)
   {
      if (!_zeroMqClient.IsConnected)
      {
         _logger.LogWarning("ZMQ not connected; skipping SET_APP_DEPRECATED_BLOCKED");
         return false;
      }

      var correlationId = Guid.NewGuid().ToString();
      var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
      _pendingSet[correlationId] = tcs;

      try
      {
         var body = new SetBody(appDeprecatedAndBlocked, blockedAtAppVersion);
         var data = JsonSerializer.Serialize(body, _serializeOpts);
         var sent = _zeroMqClient.SendEvent("MT_BG_SERVICE", "SET_APP_DEPRECATED_BLOCKED", data, correlationId);
         if (!sent)
         {
            _logger.LogWarning("Failed to send SET_APP_DEPRECATED_BLOCKED, CorrelationId: {CorrelationId}", correlationId);
            return false;
         }

         // Same wait as in GetAsync; the result is true only when the reply's Success is true.
         var ok = await tcs.Task.WaitAsync(TimeSpan.FromMilliseconds(DefaultTimeoutMs), cancellationToken).ConfigureAwait(false);
         return ok;
      }
      catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
      {
         return false;
      }
      catch (Exception ex)
      {
         _logger.LogError(ex, "Error waiting for SET_APP_DEPRECATED_BLOCKED, CorrelationId: {CorrelationId}", correlationId ?? "N/A");
         return false;
      }
      finally
      {
         _pendingSet.TryRemove(correlationId, out _);
      }
   }

   public async Task<bool> ClearAsync(CancellationToken cancellationToken = default)
   {
      if (!_zeroMqClient.IsConnected)
      {
         _logger.LogWarning("ZMQ not connected; skipping CLEAR_APP_DEPRECATED_BLOCKED");
         return false;
      }

      var correlationId = Guid.NewGuid().ToString();
      var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
      // Clear uses its own dictionary, so a SET reply can never complete a CLEAR waiter even
      // though both carry booleans.
      _pendingClear[correlationId] = tcs;

      try
      {
         var sent = _zeroMqClient.SendEvent("MT_BG_SERVICE", "CLEAR_APP_DEPRECATED_BLOCKED", _emptyJson, correlationId);
         if (!sent)
         {
            _logger.LogWarning("Failed to send CLEAR_APP_DEPRECATED_BLOCKED, CorrelationId: {CorrelationId}", correlationId);
            return false;
         }

         var ok = await tcs.Task.WaitAsync(TimeSpan.FromMilliseconds(DefaultTimeoutMs), cancellationToken).ConfigureAwait(false);
         return ok;
      }
      catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
      {
         return false;
      }
      catch (Exception ex)
      {
         _logger.LogError(ex, "Error waiting for CLEAR_APP_DEPRECATED_BLOCKED, CorrelationId: {CorrelationId}", correlationId ?? "N/A");
         return false;
      }
      finally
      {
         _pendingClear.TryRemove(correlationId, out _);
      }
   }

   /// <summary>
   /// Routes each reply by event type to the matching dictionary; replies with unknown types or
   /// unmatched correlation ids are ignored.
   /// </summary>
   private void OnMessageReceived(object? sender, ZeroMqMessageEventArgs e)
   {
      if (e.EventType == "GET_APP_DEPRECATED_BLOCKED_RESPONSE")
      {
         if (!_pendingGet.TryGetValue(e.CorrelationId, out var tcs))
         {
            return;
         }

         try
         {
            // Empty or whitespace data is treated as an empty object, which deserializes to a
            // GetWire with Success false.
            var data = string.IsNullOrWhiteSpace(e.Data) ? "{}" : e.Data;
            var wire = JsonSerializer.Deserialize<GetWire>(data, _deserializeOpts);
            // A literal JSON null deserializes to null and is reported as a received reply with
            // success false.
            if (wire is null)
            {
               tcs.TrySetResult(new AppDeprecatedBlockedGetOutcome(true, false, false, string.Empty));
               return;
            }

            var success = wire.Success;
            tcs.TrySetResult(new AppDeprecatedBlockedGetOutcome(
               true,
               success,
               wire.AppDeprecatedAndBlocked,
               wire.BlockedAtAppVersion ?? string.Empty));
         }
         catch (Exception ex)
         {
            _logger.LogError(
               ex,
               "Failed to parse GET_APP_DEPRECATED_BLOCKED response, CorrelationId: {CorrelationId}",
               e.CorrelationId ?? "N/A");
            // A malformed reply still completes the waiter with success false, so the caller does
            // not have to wait for the timeout.
            tcs.TrySetResult(new AppDeprecatedBlockedGetOutcome(true, false, false, string.Empty));
         }

         return;
      }

      if (e.EventType == "SET_APP_DEPRECATED_BLOCKED_RESPONSE")
      {
         CompleteBoolPending(_pendingSet, e, "SET_APP_DEPRECATED_BLOCKED");
         return;
      }

      if (e.EventType == "CLEAR_APP_DEPRECATED_BLOCKED_RESPONSE")
      {
         CompleteBoolPending(_pendingClear, e, "CLEAR_APP_DEPRECATED_BLOCKED");
      }
   }

   /// <summary>
   /// Shared completion for SET and CLEAR replies. Empty data becomes {}, and a null or unparsable
   /// body yields false. TrySetResult ignores a second reply with the same id.
   /// </summary>
   private void CompleteBoolPending(ConcurrentDictionary<string, TaskCompletionSource<bool>> pending, ZeroMqMessageEventArgs e, string label)
   {
      if (!pending.TryGetValue(e.CorrelationId, out var tcs))
      {
         return;
      }

      try
      {
         var data = string.IsNullOrWhiteSpace(e.Data) ? "{}" : e.Data;
         var wire = JsonSerializer.Deserialize<MutWire>(data, _deserializeOpts);
         tcs.TrySetResult(wire?.Success == true);
      }
      catch (Exception ex)
      {
         _logger.LogError(ex, "Failed to parse {Label} response, CorrelationId: {CorrelationId}", label, e.CorrelationId ?? "N/A");
         tcs.TrySetResult(false);
      }
   }

   /// <summary>
   /// Only detaches the handler; waiters still pending are left to run out their own timeouts.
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
}
