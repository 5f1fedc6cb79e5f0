/*
 * Receives direct font activation requests from ZeroMQ clients, drops those that failed
 * validation, and forwards the rest to a child activation actor created once in the constructor.
 * When a FontActivationCompleted message arrives with at least one font, it records variation
 * hints for the activated fonts through the database actor. It then sends a manual-activation
 * audit event to the audit worker. The ZeroMQ client and the font sync supervisor are passed only
 * to the child; this actor keeps neither.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Audit.Services;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.PluginManagement.Contracts.Helpers;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Actors;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

/// <summary>
/// Handles direct font activation requests and routes them to the activation actor.
/// </summary>
public sealed class FontActivationRequestHandler : ReceiveActor
{
    private readonly IActorDependencyResolver _actorDependencyResolver;
    /// <summary>
    /// Resolved once at construction; each completion with activated fonts sends one audit message
    /// here.
    /// </summary>
    private readonly IActorRef _auditEventWorker;
    private readonly ILoggingAdapter _logger;

    public FontActivationRequestHandler(
        IActorDependencyResolver actorDependencyResolver,
        IActorRef fontSyncSupervisor,
        IZeroMqClient zeroMqClient)
    {
        _logger = Context.GetLogger();
        _actorDependencyResolver = actorDependencyResolver;
        _auditEventWorker = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AuditEventWorkerActor);

        // Created as a child with a fixed name, so this actor supervises it and there is one such
        // child per handler instance.
        var activationActor = Context.ActorOf(
            Props.Create(() => new FontActivationRequestActor(fontSyncSupervisor, zeroMqClient)),
            "font-activation-request-actor");

        Receive<ZeroMqMessageWrapper<DirectFontActivationRequest>>(wrapper =>
        {
            _logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                WorkflowNames.DirectActivateFonts, DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

            if (wrapper.ValidationException != null)
            {
                _logger.Error(wrapper.ValidationException,
                    "Workflow {WorkflowName} failed at {Timestamp}, Reason: {Reason}, CorrelationId: {CorrelationId}",
                    WorkflowNames.DirectActivateFonts, DateTime.UtcNow, wrapper.ValidationException.Message,
                    wrapper.Context.CorrelationId ?? "N/A");
                // Invalid requests stop here after logging: nothing is forwarded and no reply is
                // sent from this actor.
                return;
            }

            // Forward keeps the original sender, so replies from the activation actor go to
            // whoever sent the wrapper, not to this handler.
            activationActor.Forward(wrapper);

            _logger.Info("Workflow {WorkflowName} Forwarded to ActivationActor at {Timestamp}, CorrelationId: {CorrelationId}",
                WorkflowNames.DirectActivateFonts, DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        });

        // Registered with ReceiveAsync, so Akka holds further messages, including new activation
        // requests, until the awaited upsert finishes.
        ReceiveAsync<FontActivationCompleted>(HandleFontActivationCompletedAsync);
    }

    private async Task HandleFontActivationCompletedAsync(FontActivationCompleted completed)
    {
        // An empty completion does nothing: no hints are upserted and no audit event is sent.
        if (completed.ActivatedFonts.Count == 0)
        {
            return;
        }

        try
        {
            await DocumentFontsDataVariationUpsertHelper.UpsertActivatedVariationHintsAsync(
                _actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor),
                completed.ActivatedFonts);
        }
        catch (Exception ex)
        {
            // A failed upsert is logged as a warning and does not stop the audit event below.
            _logger.Warning(ex,
                "Failed to upsert DocumentFontsData variation hints after manual activation");
        }

        var activatedFontMd5s = completed.ActivatedFonts
            .Select(font => font.FontMd5)
            .ToList();

        // A missing correlation ID is replaced by a fresh GUID, so the audit event always carries
        // one; the same ID is logged below.
        var correlationId = completed.Context.CorrelationId ?? Guid.NewGuid().ToString();
        var auditEvent = PluginAuditEventHelper.BuildFontManuallyActivatedEvent(
            completed.Context.SenderId,
            activatedFontMd5s,
            completed.DocumentPath,
            completed.DocumentName,
            correlationId,
            ToAuditActivationType(completed.ActivationType));

        _auditEventWorker.Tell(new AuditActorMessages.SendAuditEvent(auditEvent));

        _logger.Debug(
            "Emitted manual font activation audit for {Count} fonts from sender {SenderId}, CorrelationId: {CorrelationId}",
            activatedFontMd5s.Count,
            completed.Context.SenderId,
            correlationId);
    }

    /// <summary>
    /// Only Permanent maps to "permanent"; every other activation type is reported as "temporary".
    /// </summary>
    private static string ToAuditActivationType(ActivationType activationType) =>
        activationType == ActivationType.Permanent
            ? "permanent"
            : "temporary";
}
