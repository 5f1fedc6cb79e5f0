/*
 * An Akka actor that turns two kinds of ZeroMQ requests from a front end into messages for a sync
 * supervisor actor, then answers the front end at once. For an activate/deactivate request, the
 * handler validates it, maps each listed font into an ActivateFonts or DeactivateFonts message,
 * tells the supervisor, and then sends the reply. For a refresh request, it validates and tells
 * the supervisor a bare RefreshSync. A success reply means the message was handed over, not that
 * the sync finished. An exception during validation or mapping is logged and sent back as an error
 * reply instead.
 */
using System;
using System.Linq;
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

/// <summary>
/// Handles sync-related ZeroMQ requests like activation/deactivation and asset list refresh.
/// </summary>
public class SyncRequestHandler : BaseZeroMqHandler
{
    /// <summary>
    /// Target of every fire-and-forget Tell here; because those Tells are made inside a handler,
    /// the supervisor's replies come back to this actor.
    /// </summary>
    private readonly IActorRef _syncSupervisor;

    public SyncRequestHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        IActorRef syncSupervisor)
        : base(jsonParser, zeroMqClient)
    {
        _syncSupervisor = syncSupervisor;

        Receive<ZeroMqMessageWrapper<ActivateDeactivateRemoteFontsRequest>>(HandleActivateDeactivateRequest);
        Receive<ZeroMqMessageWrapper<ZeroMqRefreshRemoteAssetListRequest>>(HandleRefreshRemoteAssetListRequest);
        // The supervisor answers each ActivateFonts/DeactivateFonts told from here once the
        // requests are stored; the front end was already answered, so the outcome is only logged.
        Receive<FontActivationDeactivationResponse>(response =>
            Logger.Debug("Activate/deactivate requests stored by FontSyncSupervisor: {Success}", response.Success));
    }

    private void HandleActivateDeactivateRequest(ZeroMqMessageWrapper<ActivateDeactivateRemoteFontsRequest> wrapper)
    {
        // "N/A" is only for log text; ProcessRequest gets the raw nullable id, so the font
        // messages carry null when no correlation id was given.
        var correlationId = wrapper.Context.CorrelationId ?? "N/A";
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Remote font activate/deactivate", DateTime.UtcNow, correlationId);

        try
        {
            // Anything thrown while validating or mapping lands in the catch below and becomes an
            // error reply with the exception message.
            var request = GetValidatedData(wrapper);
            ProcessRequest(request, wrapper.Context.CorrelationId);

            // Sent only after the supervisor message has been told, so success here means
            // "enqueued"; the supervisor's own result arrives later as
            // FontActivationDeactivationResponse and is only logged.
            SendResponseToSender(wrapper, ZeroMqResponseEvent.ActivateDeactivateResponse,
                ActivateDeactivateRemoteFontsResponse.SuccessMessage);

            Logger.Info("Workflow {WorkflowName} Message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                "Remote font activate/deactivate", DateTime.UtcNow, correlationId);
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing sync request - {Reason}, CorrelationId: {CorrelationId}",
                "Remote font activate/deactivate", DateTime.UtcNow, ex.Message, correlationId);
            SendResponseToSender(wrapper, ZeroMqResponseEvent.ActivateDeactivateResponse,
                ActivateDeactivateRemoteFontsResponse.CreateErrorResponse(ex.Message));
        }
        finally
        {
            // Runs after both the success and the error reply, so the actor that delivered the
            // wrapper gets a single true either way; the refresh handler sends no such
            // acknowledgement.
            Sender.Tell(true);
        }
    }

    private void HandleRefreshRemoteAssetListRequest(ZeroMqMessageWrapper<ZeroMqRefreshRemoteAssetListRequest> wrapper)
    {
        var correlationId = wrapper.Context.CorrelationId ?? "N/A";
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Refresh remote assets", DateTime.UtcNow, correlationId);

        try
        {
            // Only the throw matters: a failed validation skips the RefreshSync and goes to the
            // error reply.
            _ = GetValidatedData(wrapper); // Validation only

            Logger.Debug("Processing RefreshRemoteAssetList request from {SenderId}", wrapper.Context.SenderId);

            // RefreshSync carries nothing from the request or its correlation id, so a refresh
            // cannot be traced by id on the supervisor side.
            _syncSupervisor.Tell(new RefreshSync());

            SendResponseToSender(wrapper, ZeroMqResponseEvent.RefreshRemoteAssetListResponse,
                RefreshRemoteAssetListResponse.SuccessMessage);

            Logger.Info("Workflow {WorkflowName} RefreshRemoteAssetList request sent to FontSyncSupervisor at {Timestamp}, CorrelationId: {CorrelationId}",
                "Refresh remote assets", DateTime.UtcNow, correlationId);
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing RefreshRemoteAssetList request - {Reason}, CorrelationId: {CorrelationId}",
                "Refresh remote assets", DateTime.UtcNow, ex.Message, correlationId);
            SendResponseToSender(wrapper, ZeroMqResponseEvent.RefreshRemoteAssetListResponse,
                RefreshRemoteAssetListResponse.CreateError(ex.Message));
        }
    }

    private void ProcessRequest(ActivateDeactivateRemoteFontsRequest request, string? correlationId)
    {
        // Action and Source are converted before the switch; any action that maps to neither
        // Activate nor Deactivate reaches the default case and becomes an error reply naming the
        // raw action.
        var action = request.Action.ToFontRegistrationAction();
        var source = request.Source.ToRequestSource();

        switch (action)
        {
            case FontRegistrationAction.Activate:
                ProcessActivationRequest(request, source, correlationId);
                break;

            case FontRegistrationAction.Deactivate:
                ProcessDeactivationRequest(request, source, correlationId);
                break;

            default:
                throw new ArgumentException($"Unsupported action: {request.Action}");
        }
    }

    private void ProcessActivationRequest(ActivateDeactivateRemoteFontsRequest request, RequestSource source, string? correlationId)
    {
        // One ActivateFont per requested font, all sharing the request's correlation id and
        // source; a null StyleId is sent as an empty string, so an empty font list produces an
        // ActivateFonts with no entries.
        var activateMessage = new ActivateFonts(
            request.Fonts.Select(font => new ActivateFont
            {
                FontMd5 = font.Md5,
                CorrelationId = correlationId,
                Source = source,
                ActivationType = font.ActivationType.ToActivationType(),
                PsName = font.PsName,
                StyleId = font.StyleId ?? string.Empty,
                Is3pf = font.Is3pf,
                ActivationId = font.ActivationId,
                FontSource = font.FontSource,
                ActivationContext = ActivationContextHelper.Create(font.ActivationContext)
            }));

        _syncSupervisor.Tell(activateMessage);
        // The logged count is read from request.Fonts, the same list the per-font messages were
        // built from.
        Logger.Debug("Sent ActivateFonts request to FontSyncSupervisor with {Count} fonts, CorrelationId: {CorrelationId}",
            request.Fonts.Count, correlationId ?? "N/A");
    }

    private void ProcessDeactivationRequest(ActivateDeactivateRemoteFontsRequest request, RequestSource source, string? correlationId)
    {
        // Deactivation carries only the identifying fields, namely md5, activation id, font source
        // and context, and drops the activation type, PsName, StyleId and Is3pf used for
        // activation.
        var deactivateMessage = new DeactivateFonts(
            request.Fonts.Select(font => new DeactivateFont
            {
                FontMd5 = font.Md5,
                CorrelationId = correlationId,
                Source = source,
                ActivationId = font.ActivationId,
                FontSource = font.FontSource,
                ActivationContext = ActivationContextHelper.Create(font.ActivationContext)
            }));

        _syncSupervisor.Tell(deactivateMessage);
        Logger.Debug("Sent DeactivateFonts request to FontSyncSupervisor with {Count} fonts, CorrelationId: {CorrelationId}",
            request.Fonts.Count, correlationId ?? "N/A");
    }
}
