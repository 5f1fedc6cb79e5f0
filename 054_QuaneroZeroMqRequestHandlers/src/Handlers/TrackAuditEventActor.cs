/*
 * Takes batches of audit items from ZeroMQ requests and turns each one into an audit event. It
 * forwards the whole batch to the audit-event actor, then sends the matching subset to the
 * analytics actor as lifecycle events, and replies to the sender. If validation or mapping of any
 * item throws, nothing is forwarded and an error reply carrying the exception message goes back
 * instead. Analytics forwarding has its own try/catch, so a failure there is only logged and the
 * reply stays successful. A static, case-insensitive table decides which operations count as
 * lifecycle events.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Analytics.Contracts.ActorMessages;
using Quanero.Analytics.Contracts.Enums;
using Quanero.Analytics.Contracts.Models;
using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Models;
using Quanero.Audit.Services;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using Quanero.ZeroMqRequestHandlers.Helpers;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

public sealed class TrackAuditEventActor : BaseZeroMqHandler
{
    /// <summary>
    /// Both actor references are resolved once, in the constructor, from the actor registry.
    /// </summary>
    private readonly IActorRef _auditEventActor;
    private readonly IActorRef _analyticsActor;

    public TrackAuditEventActor(
        IActorDependencyResolver actorDependencyResolver,
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient) : base(jsonParser, zeroMqClient)
    {
        _auditEventActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AuditEvent);
        _analyticsActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.Analytics);
        
        Receive<ZeroMqMessageWrapper<ZeroMqTrackAuditEventRequest>>(HandleTrackAuditEvent);
    }

    private void HandleTrackAuditEvent(ZeroMqMessageWrapper<ZeroMqTrackAuditEventRequest> message)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Track audit event", DateTime.UtcNow, message.Context.CorrelationId ?? "N/A");

        try
        {
            var request = GetValidatedData(message);
            // ToList maps every item before anything is sent, so one invalid item throws here and
            // the whole batch is rejected.
            var auditEvents = request.Events.Select(MapToAuditEvent).ToList();

            // Tell does not wait, so the success reply that follows means the batch was enqueued,
            // not stored.
            _auditEventActor.Tell(new AuditActorMessages.SendAuditEvent(auditEvents));

            // Runs only after the audit batch has been told.
            TrySendLifecycleEventsToCja(request.Events);
            
            SendResponseToSender(message, ZeroMqResponseEvent.TRACK_AUDIT_EVENT,
                ZeroMqTrackAuditEventResponse.CreateSuccessResponse());

            Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                "Track audit event", DateTime.UtcNow, message.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(ex,
                "Workflow {WorkflowName} failed at {Timestamp}, Reason: Failed to send audit event - {Reason}, CorrelationId: {CorrelationId}",
                "Track audit event", DateTime.UtcNow, ex.Message, message.Context.CorrelationId ?? "N/A");

            // The reply carries the raw exception message, for example the invalid OperationState
            // text from MapToAuditEvent.
            SendResponseToSender(message, ZeroMqResponseEvent.TRACK_AUDIT_EVENT,
                ZeroMqTrackAuditEventResponse.CreateErrorResponse(ex.Message));
        }
    }

    private void TrySendLifecycleEventsToCja(IReadOnlyList<ZeroMqTrackAuditEventItem> items)
    {
        try
        {
            // Items whose operation has no table entry, or that the mapper returns null for, are
            // dropped. Cast then turns the filtered sequence into a non-nullable list.
            var analyticsEvents = items
                .Select(TryMapLifecycleEvent)
                .Where(e => e is not null)
                .Cast<AdobeAnalyticsEvent>()
                .ToList();
            // No analytics message is sent when no item qualifies.
            if (analyticsEvents.Count == 0)
                return;

            _analyticsActor.Tell(new TrackEventMessage(analyticsEvents));
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Failed to enqueue lifecycle CJA events");
        }
    }

    /// <summary>
    /// The lookup ignores case, so an operation that differs from a table key only in letter case
    /// still maps to that key's event name.
    /// </summary>
    private static AdobeAnalyticsEvent? TryMapLifecycleEvent(ZeroMqTrackAuditEventItem item) =>
        _lifecycleOperations.TryGetValue(item.Operation, out var eventName)
            ? LifecycleCjaEventMapper.TryMap(item, eventName)
            : null;

    /// <summary>
    /// Five operations map to analytics event names; any other operation produces no lifecycle
    /// event.
    /// </summary>
    private static readonly Dictionary<string, AdobeAnalyticsEventName> _lifecycleOperations = new(StringComparer.OrdinalIgnoreCase)
    {
        [AppAuditOperation.FontActivation.ToOperationName()] = AdobeAnalyticsEventName.FontActivationOutcomeEvent,
        [AppAuditOperation.FontDeactivation.ToOperationName()] = AdobeAnalyticsEventName.FontDeactivationOutcomeEvent,
        [AppAuditOperation.Update.ToOperationName()] = AdobeAnalyticsEventName.AppUpdateComplete,
        [AppAuditOperation.Uninstall.ToOperationName()] = AdobeAnalyticsEventName.AppUninstalled,
        [AppAuditOperation.FontReactivation.ToOperationName()] = AdobeAnalyticsEventName.FontReactivationOutcomeEvent,
    };

    private static AuditEvent MapToAuditEvent(ZeroMqTrackAuditEventItem request)
    {
        // Parsing ignores case; a null or unrecognised state throws, and the caller turns that
        // into an error reply for the whole batch.
        if (!Enum.TryParse<OperationState>(request.OperationState, true, out var operationState))
        {
            throw new ArgumentException(
                $"Invalid OperationState '{request.OperationState}'. Must be either 'success' or 'failure'.");
        }

        // Copies the metadata so sanitising and field removal never change the incoming request's
        // dictionary. A null source makes this constructor throw.
        var subjectMetaData = new Dictionary<string, object>(request.SubjectMetaData);
        SanitizePluginName(subjectMetaData);
        PluginAuditSubjectMetadataHelper.RemoveFontActivationFieldsIfNotAllowed(
            request.Operation, subjectMetaData);

        return new AuditEvent
        {
            Operation = request.Operation,
            OperationState = operationState,
            EventId = !string.IsNullOrWhiteSpace(request.EventId) ? request.EventId : Guid.NewGuid().ToString(),
            XCorrelationId = !string.IsNullOrWhiteSpace(request.XCorrelationId) ? request.XCorrelationId : Guid.NewGuid().ToString(),
            OccurredAt = request.OccurredAt ?? DateTime.UtcNow,
            ServiceName = request.ServiceName,
            UserAgent = request.UserAgent,
            EventTypes = request.EventTypes,
            ErrorCode = request.ErrorCode,
            ErrorClassification = request.ErrorClassification,
            ErrorMessage = request.ErrorMessage,
            SubjectType = request.SubjectType,
            SubjectIds = request.SubjectIds,
            SubjectMetadata = subjectMetaData
        };
    }

    /// <summary>
    /// Key= "plugin", value= sanitized name
    /// </summary>
    private static void SanitizePluginName(
        Dictionary<string, object> subjectMetadata)
    {
        // Only a string value under "plugin" is replaced; values of other types and a missing key
        // leave the dictionary unchanged.
        if (subjectMetadata.TryGetValue("plugin", out var v) && v is string name)
            subjectMetadata["plugin"] = PluginNameSanitizer.Sanitize(name);
    }
}
