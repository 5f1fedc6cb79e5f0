/*
 * Takes font activation requests that arrive over ZeroMQ, asks the font sync supervisor to queue
 * one activation per distinct MD5, and then answers the sender once the supervisor's
 * FontStatusChanged events have settled every font, or once 60 seconds pass. Only one request is
 * tracked at a time. Idle accepts a request, and Busy waits for status events and stashes any
 * further requests, which are replayed when Idle is re-entered. The per-request fields are filled
 * in HandleActivationRequestAsync, read by the response builders, and cleared together by
 * ResetAndReturnToIdle. After a complete (non-timeout) run, the parent is also told which fonts
 * were activated, so that document font data can be updated.
 */
using System.Runtime.InteropServices;
using System.Text.Json;
using Akka.Actor;
using Akka.Dispatch;
using Akka.Event;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using ActivateFonts = Quanero.Sync.Contracts.ActorMessages.ActivateFonts;
using DbFontActivationState = Quanero.Database.Contracts.Enums.FontActivationState;
using ZeroMqResponseEvent = Quanero.ZeroMqRequestHandlers.Contracts.Enums.ZeroMqResponseEvent;
using ZeroMqResponseEventExtensions = Quanero.ZeroMqRequestHandlers.Contracts.Enums.ZeroMqResponseEventExtensions;
using FontActivationCompleted =
    Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages.FontActivationCompleted;

namespace Quanero.Sync.Actors;

/// <summary>
/// Handles incoming font activation requests from external components (via ZeroMQ)
/// Tracks the status of each font activation by waiting for FontStatusChanged events
/// Sends the final response only when all requested fonts are activated or failed
/// </summary>
public class FontActivationRequestActor : ReceiveActor, IWithUnboundedStash
{
    private readonly ILoggingAdapter _logger = Context.GetLogger();
    private readonly IActorRef _fontSyncSupervisor;
    private readonly IZeroMqClient _zeroMqClient;

    /// <summary>
    /// Shared by every instance and used only for the outgoing response envelope. No naming policy
    /// is set, so the properties of the response model keep their C# names in the JSON.
    /// </summary>
    private static readonly JsonSerializerOptions _jsonOptions = new() { WriteIndented = false };

    // Timeout constant
    private const int TimeoutSeconds = 60;

    // Font activation status codes for response
    private const string StatusActivated = "Activated";
    private const string StatusFailed = "Failed";
    private const string StatusTimeout = "Timeout";
    private const string StatusUnknown = "Unknown";

    // State tracking: MD5 -> ActivationState
    private Dictionary<string, FontActivationState>? _fontStates;
    // Tracks server-provided error codes for failed fonts: MD5 -> ErrorCode
    private Dictionary<string, FontActivationRequestErrorCode>? _fontErrorCodes;

    // Stored context for sending response when done
    private ZeroMqRequestContext? _pendingRequestContext;

    // Timeout schedule
    private ICancelable? _timeoutSchedule;

    // Stored document metadata for inclusion in responses
    private string? _documentPath;
    private string? _documentName;

    // Stored activation type for downstream actors
    private ActivationType _pendingActivationType = ActivationType.Permanent;

    // Pending font metadata lookup used for DocumentFontsData upsert hints
    private Dictionary<string, FontToActivate>? _pendingFontsByMd5;

    /// <summary>
    /// Akka.NET assigns the stash for actors that implement IWithUnboundedStash. Busy stashes with
    /// it and Idle unstashes.
    /// </summary>
    public IStash Stash { get; set; } = null!;

    public FontActivationRequestActor(
        IActorRef fontSyncSupervisor,
        IZeroMqClient zeroMqClient)
    {
        _fontSyncSupervisor = fontSyncSupervisor;
        _zeroMqClient = zeroMqClient;

        // Subscribe to FontStatusChanged events
        _fontSyncSupervisor.Tell(new SubscribeToFontStatusChanged(Self));
        _logger.Info("FontActivationRequestActor initialized and subscribed to FontsChanged events");

        // Start in Idle state
        Become(Idle);
    }

    private void Idle()
    {
        // Handle activation request from external source
        ReceiveAsync<ZeroMqMessageWrapper<DirectFontActivationRequest>>(HandleActivationRequestAsync);

        // Ignore FontsChanged events in Idle state (they are already processed or not related)
        Receive<FontStatusChanged>(_ =>
        {
            _logger.Debug("Ignoring FontsChanged event in Idle state");
        });

        // Start processing stashed requests
        Stash?.UnstashAll();
        _logger.Debug("FontActivationRequestActor in Idle state");
    }

    private void Busy()
    {
        // Handle FontsChanged events while in Busy state
        Receive<FontStatusChanged>(HandleFontsChanged);

        // Handle timeout
        Receive<ActivationTimeout>(HandleTimeout);

        // Stash new activation requests while busy
        Receive<ZeroMqMessageWrapper<DirectFontActivationRequest>>(wrapper =>
        {
            _logger.Info("Busy - stashing new activation request");
            Stash?.Stash();
        });

        _logger.Debug("FontActivationRequestActor in Busy state");
    }

    /// <summary>
    /// Runs as an async receive. Akka.NET does not process the next message until this task
    /// completes, so the Ask below cannot overlap with other handlers. On every early return and on
    /// any exception the actor stays Idle. Only a queued request moves it to Busy.
    /// </summary>
    private async Task HandleActivationRequestAsync(
        ZeroMqMessageWrapper<DirectFontActivationRequest> wrapper)
    {
        _logger.Info("Received font activation request for {0} fonts from {1}",
            wrapper.Data?.Fonts?.Count ?? 0, wrapper.Context.SenderId);

        try
        {
            // Handle validation errors
            if (wrapper.ValidationException != null)
            {
                _logger.Warning(wrapper.ValidationException, "Validation error in activation request");
                SendErrorResponse(wrapper.Context, wrapper.ValidationException.Message);
                return;
            }

            // A missing payload throws here and is turned into an error response by the catch
            // block below.
            var request = wrapper.Data ?? throw new InvalidOperationException("Request data is null");

            // Validate fonts list
            if (request.Fonts == null || request.Fonts.Count == 0)
            {
                SendErrorResponse(wrapper.Context, "Fonts list is empty");
                return;
            }

            // Store document metadata for response
            _documentPath = request.Path;
            _documentName = request.Name;

            // Deduplicate requested fonts by MD5
            _pendingFontsByMd5 = request.Fonts
                .GroupBy(f => f.Md5, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.Last(), StringComparer.OrdinalIgnoreCase);

            // Initialize state tracking for all fonts
            _fontStates = _pendingFontsByMd5.Keys.ToDictionary(
                md5 => md5,
                _ => FontActivationState.Pending,
                StringComparer.OrdinalIgnoreCase);

            _fontErrorCodes = new Dictionary<string, FontActivationRequestErrorCode>(StringComparer.OrdinalIgnoreCase);

            _logger.Info("Initialized tracking for {0} fonts", _fontStates.Count);

            // Resolve activation type from wire request
            ActivationType activationType = request.ActivationType?.ToLowerInvariant() switch
            {
                "temporary" => ActivationType.Temporary,
                "permanent" => ActivationType.Permanent,
                _           => ActivationType.Permanent,
            };
            _pendingActivationType = activationType;
            _logger.Info("Using activation type: {0}", activationType);

            // Send ActivateFonts to supervisor for queuing (Source = External → ZMQ response)
            var activateFontsMessage = new ActivateFonts(
                _pendingFontsByMd5.Values.Select(font => new ActivateFont
                {
                    FontMd5 = font.Md5,
                    CorrelationId = request.CorrelationId ?? wrapper.Context.CorrelationId,
                    Source = RequestSource.External,
                    FontSource = FontSource.Remote,
                    ActivationType = activationType,
                    PsName = font.PsName ?? string.Empty,
                    StyleId = font.StyleId ?? string.Empty,
                    Is3pf = font.Is3pf,
                    ActivationContext = ActivationContextHelper.Create(font.ActivationContext),
                }));

            _logger.Info("Sending ActivateFonts request to FontSyncSupervisor..., CorrelationId: {CorrelationId}", 
                wrapper.Context.CorrelationId ?? "N/A");
            // Waits up to 30 seconds for the supervisor to accept the batch. A timeout surfaces as
            // an exception and goes through the catch block, so the caller still receives an error
            // response.
            var response = await _fontSyncSupervisor.Ask<FontActivationDeactivationResponse>(
                activateFontsMessage,
                TimeSpan.FromSeconds(30));

            if (!response.Success)
            {
                _logger.Warning(response.Exception, "Failed to queue activation requests, CorrelationId: {CorrelationId}", 
                    wrapper.Context.CorrelationId ?? "N/A");
                SendErrorResponse(wrapper.Context,
                    "Failed to queue activation requests: " + (response.Exception?.Message ?? "Unknown error"));
                // Tracking is dropped so that status events arriving in Idle are ignored. No
                // timeout has been scheduled yet on this path, so there is nothing to cancel.
                _fontStates = null;
                return;
            }

            _logger.Info("Activation requests queued successfully, CorrelationId: {CorrelationId}", 
                wrapper.Context.CorrelationId ?? "N/A");

            // Store context for response when done
            _pendingRequestContext = wrapper.Context;

            // Schedule timeout (60 seconds)
            _timeoutSchedule = Context.System.Scheduler.ScheduleTellOnceCancelable(
                TimeSpan.FromSeconds(TimeoutSeconds),
                Self,
                ActivationTimeout.Instance,
                ActorRefs.NoSender);

            // Transition to Busy state to wait for FontsChanged events
            _logger.Info("Switching to Busy state - waiting for FontsChanged events (timeout: {0}s), CorrelationId: {CorrelationId}",
                TimeoutSeconds, wrapper.Context.CorrelationId ?? "N/A");
            Become(Busy);
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error processing activation request, CorrelationId: {CorrelationId}", 
                wrapper.Context.CorrelationId ?? "N/A");
            SendErrorResponse(wrapper.Context, "Error processing request: " + ex.Message);
            _fontStates = null;
        }
    }

    /// <summary>
    /// Merges the event's modified and deleted records and applies only those whose MD5 is tracked.
    /// When no font is still Pending, it sends the final response and resets. Records in states
    /// other than Activated or Deactivated leave a font's state unchanged. A later record can
    /// overwrite an earlier result, for example turning Failed into Activated.
    /// </summary>
    private void HandleFontsChanged(FontStatusChanged message)
    {
        if (_fontStates == null || _fontStates.Count == 0)
        {
            _logger.Warning("Received FontsChanged but not tracking any fonts, CorrelationId: {CorrelationId}", 
                _pendingRequestContext?.CorrelationId ?? "N/A");
            return;
        }

        var modified = message.Modified;
        var deleted = message.Deleted;
        var totalCount = modified.Count + deleted.Count;
        var fontsChanged = new List<FontActivationRecord>(totalCount);

        // SetCount sizes the list to exactly modified plus deleted, so the span below can be
        // written by index without Add. The span is valid only while the list is not resized.
        CollectionsMarshal.SetCount(fontsChanged, totalCount);

        var fontsChangedSpan = CollectionsMarshal.AsSpan(fontsChanged);
        var index = 0;

        foreach (var item in modified)
        {
            fontsChangedSpan[index++] = item;
        }

        foreach (var item in deleted)
        {
            fontsChangedSpan[index++] = item;
        }

        _logger.Info("Received FontsChanged event: {0} fonts updated, tracking {1} fonts", 
            fontsChanged.Count, _fontStates.Count);

        // Update state for each font in the changed set
        foreach (var font in fontsChanged)
        {
            // Records without an MD5, and records for fonts that belong to other requests, are
            // skipped.
            if (string.IsNullOrEmpty(font.FontMd5) || !_fontStates.ContainsKey(font.FontMd5))
                continue;

            if (font.State == DbFontActivationState.Activated)
            {
                _fontStates[font.FontMd5] = FontActivationState.Activated;
                _logger.Info("Font {0} (PsName: {1}) activated successfully",
                    font.FontMd5[..Math.Min(8, font.FontMd5.Length)],
                    font.FontPsName ?? "unknown");
            }
            else if (font.State == DbFontActivationState.Deactivated)
            {
                // This is critical: font was deactivated, not activated!
                _fontStates[font.FontMd5] = FontActivationState.Failed;
                // Only a real server code is recorded. BuildFontActivationResult also ignores
                // None, so a Failed font without a code gets a null ErrorCode.
                if (font.ErrorCode != FontActivationRequestErrorCode.None)
                {
                    _fontErrorCodes![font.FontMd5] = font.ErrorCode;
                }
                _logger.Warning("Font {0} (PsName: {1}) was deactivated instead of activated, CorrelationId: {CorrelationId}",
                    font.FontMd5[..Math.Min(8, font.FontMd5.Length)],
                    font.FontPsName ?? "unknown",
                    _pendingRequestContext?.CorrelationId ?? "N/A");
            }
        }

        // Check if all requested fonts have been processed
        var allProcessed = _fontStates.Values.All(state =>
            state == FontActivationState.Activated || state == FontActivationState.Failed);

        if (allProcessed)
        {
            _logger.Info("All fonts processed - sending response");
            SendSuccessResponse();
            ResetAndReturnToIdle();
            return;
        }

        // Log partial progress (only for fonts we're tracking)
        var pending = _fontStates.Count(s => s.Value == FontActivationState.Pending);
        var activated = _fontStates.Count(s => s.Value == FontActivationState.Activated);
        var failed = _fontStates.Count(s => s.Value == FontActivationState.Failed);
        _logger.Info("Activation progress: {0} activated, {1} failed, {2} pending", 
            activated, failed, pending);
    }

    private void HandleTimeout(ActivationTimeout _)
    {
        _logger.Warning("Activation timeout - some fonts not activated within {0} seconds, CorrelationId: {CorrelationId}", 
            TimeoutSeconds, _pendingRequestContext?.CorrelationId ?? "N/A");

        // If tracking or the context was already cleared, no reply is sent, but the actor still
        // resets so the stash is replayed.
        if (_fontStates != null && _pendingRequestContext != null)
        {
            SendTimeoutResponse();
        }

        ResetAndReturnToIdle();
    }

    /// <summary>
    /// Success in the response is true only when every font's status is Activated. One Failed font
    /// makes it false while the per-font results are still returned. The parent notification is
    /// sent only after the reply to the requester and only when at least one hint exists.
    /// </summary>
    private void SendSuccessResponse()
    {
        if (_pendingRequestContext == null || _fontStates == null)
        {
            _logger.Warning("Cannot send response - missing context or state, CorrelationId: {CorrelationId}", 
                _pendingRequestContext?.CorrelationId ?? "N/A");
            return;
        }

        var results = _fontStates.Select(kvp =>
            BuildFontActivationResult(kvp.Key, kvp.Value, mapPendingAsTimeout: false)).ToList();

        var responseData = new DirectFontActivationResponse
        {
            Success = results.All(r => r.Status == StatusActivated),
            ErrorMessage = null,
            Results = results,
            Path = _documentPath,
            Name = _documentName
        };

        SendResponse(_pendingRequestContext, responseData);

        // Build DocumentFontsData upsert hints for activated fonts only
        var activatedMd5s = results.Where(r => r.Status == StatusActivated).Select(r => r.Md5).ToList();
        var activatedFonts = BuildActivatedVariationHints(activatedMd5s);

        if (activatedFonts.Count > 0)
        {
            Context.Parent.Tell(new FontActivationCompleted
            {
                Context = _pendingRequestContext,
                ActivatedFonts = activatedFonts,
                DocumentPath = _documentPath ?? string.Empty,
                DocumentName = _documentName ?? string.Empty,
                ActivationType = _pendingActivationType
            });
        }

        _logger.Info("Sent success response: {0}/{1} fonts activated", 
            results.Count(r => r.Status == StatusActivated), results.Count);
    }

    /// <summary>
    /// Success is always false. Fonts still Pending are reported as Timeout, and fonts that already
    /// settled keep their Activated or Failed status. For example, 2 activated, 0 failed and 1
    /// timed out appears in both ErrorMessage and the log. No completion notice goes to the parent
    /// on this path.
    /// </summary>
    private void SendTimeoutResponse()
    {
        if (_pendingRequestContext == null || _fontStates == null)
        {
            _logger.Warning("Cannot send timeout response - missing context or state");
            return;
        }

        var results = _fontStates.Select(kvp =>
            BuildFontActivationResult(kvp.Key, kvp.Value, mapPendingAsTimeout: true)).ToList();

        var activatedCount = results.Count(r => r.Status == StatusActivated);
        var timeoutCount = results.Count(r => r.Status == StatusTimeout);
        var failedCount = results.Count(r => r.Status == StatusFailed);

        var responseData = new DirectFontActivationResponse
        {
            Success = false,
            ErrorMessage = $"Activation timeout: {activatedCount} activated, {failedCount} failed, {timeoutCount} timed out",
            Results = results,
            Path = _documentPath,
            Name = _documentName
        };

        SendResponse(_pendingRequestContext, responseData);
        _logger.Warning("Sent timeout response: {0} activated, {1} failed, {2} timed out",
            activatedCount, failedCount, timeoutCount);
    }

    /// <summary>
    /// Results are always empty here. Path and Name come from whatever the fields hold at the time
    /// of the call, so they may be null if the failure happened before they were read.
    /// </summary>
    private void SendErrorResponse(ZeroMqRequestContext context, string errorMessage)
    {
        var responseData = new DirectFontActivationResponse
        {
            Success = false,
            ErrorMessage = errorMessage,
            Results = new List<FontActivationResult>(),
            Path = _documentPath,
            Name = _documentName
        };

        SendResponse(context, responseData);
        _logger.Error("Sent error response: {0}, CorrelationId: {CorrelationId}", 
            errorMessage, context.CorrelationId ?? "N/A");
    }

    private void SendResponse(ZeroMqRequestContext context, DirectFontActivationResponse responseData)
    {
        // The event name goes both into the JSON envelope and into SendEvent, so the receiver sees
        // the same name in both places.
        var eventName = ZeroMqResponseEventExtensions.ToEventName(ZeroMqResponseEvent.FontActivationResult);
        // The anonymous type's member names become the lowercase envelope keys eventName,
        // correlationId and data.
        var wrapper = new
        {
            eventName,
            correlationId = context.CorrelationId,
            data = responseData
        };

        var responseJson = JsonSerializer.Serialize(wrapper, _jsonOptions);

        // Delivery failure is only logged, with the client's LastError. Callers reset state
        // regardless, so the reply is not retried.
        if (_zeroMqClient.SendEvent(context.SenderId, eventName, responseJson, context.CorrelationId))
        {
            _logger.Info("Successfully sent response to {0}, CorrelationId: {CorrelationId}", 
                context.SenderId, context.CorrelationId ?? "N/A");
        }
        else
        {
            _logger.Warning("Failed to send response to {0}: {1}, CorrelationId: {CorrelationId}",
                context.SenderId, _zeroMqClient.LastError, context.CorrelationId ?? "N/A");
        }
    }

    /// <summary>
    /// Activated yields null. Pending yields the timed-out text even when the status was mapped to
    /// Unknown rather than Timeout.
    /// </summary>
    private static string? GetErrorDetail(FontActivationState state)
    {
        return state switch
        {
            FontActivationState.Pending => $"Font activation timed out after {TimeoutSeconds} seconds",
            FontActivationState.Failed => "Font was deactivated or failed to activate",
            _ => null,
        };
    }

    private FontActivationResult BuildFontActivationResult(
            string md5,
            FontActivationState state,
            bool mapPendingAsTimeout)
    {
        // The error code is included only when one was recorded for this MD5 and is not None. It
        // is written as the enum member name.
        var errorCode = _fontErrorCodes != null && _fontErrorCodes.TryGetValue(md5, out var ec)
            && ec != FontActivationRequestErrorCode.None
                ? ec.ToString()
                : null;

        return new FontActivationResult
        {
            Md5 = md5,
            Status = state switch
            {
                FontActivationState.Activated => StatusActivated,
                FontActivationState.Failed => StatusFailed,
                FontActivationState.Pending when mapPendingAsTimeout => StatusTimeout,
                _ => StatusUnknown,
            },
            ErrorDetail = GetErrorDetail(state),
            ErrorCode = errorCode,
            PsName = ResolvePsName(md5),
            StyleId = ResolveStyleId(md5),
        };
    }

    /// <summary>
    /// Empty PsName values become null in the result, so missing and blank names look the same to
    /// the receiver.
    /// </summary>
    private string? ResolvePsName(string md5)
    {
        return _pendingFontsByMd5 != null
            && _pendingFontsByMd5.TryGetValue(md5, out var font)
            && !string.IsNullOrEmpty(font.PsName)
                ? font.PsName
                : null;
    }

    /// <summary>
    /// Same rule as ResolvePsName: an empty StyleId is returned as null.
    /// </summary>
    private string? ResolveStyleId(string md5)
    {
        return _pendingFontsByMd5 != null
            && _pendingFontsByMd5.TryGetValue(md5, out var font)
            && !string.IsNullOrEmpty(font.StyleId)
                ? font.StyleId
                : null;
    }

    /// <summary>
    /// Clears every per-request field in one place, so that the next request starts from defaults.
    /// Become(Idle) re-registers the Idle handlers, and that re-registration unstashes waiting
    /// requests.
    /// </summary>
    private void ResetAndReturnToIdle()
    {
        // Cancelling first keeps a stale ActivationTimeout from reaching Idle, which has no
        // handler for it.
        _timeoutSchedule?.Cancel();
        _timeoutSchedule = null;
        _fontStates = null;
        _fontErrorCodes = null;
        _pendingRequestContext = null;
        _documentPath = null;
        _documentName = null;
        _pendingActivationType = ActivationType.Permanent;
        _pendingFontsByMd5 = null;

        _logger.Info("Switching back to Idle state");
        Become(Idle);
    }

    /// <summary>
    /// Produces one hint per activated MD5 that still has request metadata and a non-empty PsName.
    /// Fonts without a PsName are logged and left out, and a missing StyleId becomes an empty
    /// string. An empty input list gives an empty list, which the caller treats as nothing to
    /// report.
    /// </summary>
    private List<DocumentFontsVariationHint> BuildActivatedVariationHints(List<string> activatedMd5s)
    {
        if (_pendingFontsByMd5 == null || activatedMd5s.Count == 0)
        {
            return new List<DocumentFontsVariationHint>();
        }

        var hints = new List<DocumentFontsVariationHint>(activatedMd5s.Count);

        foreach (var md5 in activatedMd5s)
        {
            if (!_pendingFontsByMd5.TryGetValue(md5, out var font))
                continue;

            if (string.IsNullOrEmpty(font.PsName))
            {
                _logger.Warning("Skipping DocumentFontsData upsert for MD5 {0}: PsName is missing", md5);
                continue;
            }

            hints.Add(new DocumentFontsVariationHint
            {
                FontMd5 = md5,
                PsName = font.PsName,
                StyleId = font.StyleId ?? string.Empty,
                Is3pf = font.Is3pf
            });
        }

        return hints;
    }

    /// <summary>
    /// Undoes the constructor's subscription and stops any pending timer, so the supervisor does
    /// not keep sending status events to a stopped actor.
    /// </summary>
    protected override void PostStop()
    {
        _timeoutSchedule?.Cancel();
        _fontSyncSupervisor.Tell(new UnsubscribeFromFontStatusChanged(Self));
        _logger.Info("FontActivationRequestActor stopped");
        base.PostStop();
    }

    /// <summary>
    /// A private message type with a single shared instance, sent only by this actor's own
    /// scheduler.
    /// </summary>
    private sealed class ActivationTimeout
    {
        private ActivationTimeout()
        {
        }

        public static readonly ActivationTimeout Instance = new();
    }

    /// <summary>
    /// Local tracking states, separate from the database enum read from status events. Deactivated
    /// in the database maps to Failed here, and Pending is the initial state.
    /// </summary>
    private enum FontActivationState
    {
        Pending,
        Activated,
        Failed
    }
}
