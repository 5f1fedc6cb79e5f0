/*
 * Routes plugin events received over ZeroMQ to dedicated child actors, with an authentication gate
 * in front. The constructor resolves the ZeroMQ, auth, database and audit actors, builds the child
 * handlers, subscribes to seven event types, and registers one handler for forwarded
 * ZeroMqMessageReceived messages. Each forwarded message goes to RouteToEventActorAsync: events
 * that require authentication are checked with the auth supervisor first, and a failed or errored
 * check sends an authentication-failed reply over ZeroMQ. Passing events are forwarded by event
 * type, but panel-sent iWork scan requests are diverted to the iWork document monitor. PostStop
 * unsubscribes the same seven event types.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.Database.Contracts.ActorMessages;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.EventMessages;
using Quanero.PluginManagement.Helpers;
using Quanero.IWorkIntegration.Actors;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Actors.Factories;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;
using UnSubscribeMessage = Quanero.Shareable.Contracts.Messages.UnSubscribeMessage;
using Quanero.ZeroMqDealer.Contracts;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.FontStorage.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Configurations;

namespace Quanero.PluginManagement.Actors;

/// <summary>
/// Root supervisor for PluginManagement microservice.
/// Manages and distributes messages to all child actors for handling:
/// - Document open/close events
/// - App open/close events
/// </summary>
public class PluginManagementSupervisorActor : QuaneroSupervisorReceiveActor
{
    // Child actors
    private readonly IActorRef _documentOpenedEventActor;
    /// <summary>
    /// Unlike the opened-event worker pool, the close, app-open and app-close handlers are single
    /// actors that receive events only by forwarding from RouteToEventActorAsync.
    /// </summary>
    private readonly IActorRef _documentCloseEventActor;
    private readonly IActorRef _appOpenEventActor;
    private readonly IActorRef _appCloseEventActor;
    
    // External dependencies
    private readonly IActorRef _zeroMqSupervisor;
    /// <summary>
    /// Asked for GetAuthStatus, with the 5-second _authCheckTimeout, before any event that
    /// Events.RequiresAuthentication flags.
    /// </summary>
    private readonly IActorRef _authManagerSupervisor;
    private readonly IActorMessageFactory _messageFactory;
    /// <summary>
    /// Used only to send authentication-failed replies, directly through ZmqHelper rather than
    /// through the ZeroMQ supervisor.
    /// </summary>
    private readonly IZeroMqClient _zeroMqClient;
    /// <summary>
    /// Kept because the iWork monitor is looked up per message with TryGetActor, since it may not
    /// be registered.
    /// </summary>
    private readonly IActorDependencyResolver _actorDependencyResolver;
    
    public PluginManagementSupervisorActor(
        IActorMessageFactory messageFactory,
        IActionActorWrapper actionActorWrapper,
        IActorRef helperServiceBridgeSupervisor,
        IActorRef fontSyncSupervisor,
        IOptions<PluginManagementConfiguration> configuration,
        IZeroMqClient zeroMqClient,
        IActorDependencyResolver actorDependencyResolver) : base(actionActorWrapper)
    {
        _actorDependencyResolver = actorDependencyResolver;
        _zeroMqSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.ZeroMQSupervisor);
        _authManagerSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AuthManagerSupervisor);
        // The message factory must be set before SubscribeToZeroMqEvents runs below, because it
        // builds the subscribe messages.
        _messageFactory = messageFactory;
        _zeroMqClient = zeroMqClient;
        
        // Only the pool size comes from configuration; the other two WorkerConfig arguments are
        // fixed here.
        WorkerConfig workerConfig = new WorkerConfig(configuration.Value.EventActorPoolSize, 1, 10);
        var persistenceActorForTransient = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.DatabaseSupervisor);
        // The event actors take the audit worker in this slot (they send it SendAuditEvent).
        var auditEventWorker = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AuditEventWorker);
        
        // Create DocumentOpenedEventActor as a worker pool
        var docOpenedProps = actionActorWrapper.CreateProps<DocumentOpenedEventActor>(
            Context.System, fontSyncSupervisor, helperServiceBridgeSupervisor, auditEventWorker);
        // Opened events are spread over a pool of workers, so several document-open events can be
        // handled in parallel.
        _documentOpenedEventActor = CreateWorkerPoolActor(
            Context, docOpenedProps, "document-opened-event", workerConfig, true);

        // Create DocumentCloseEventActor
        var docCloseProps = actionActorWrapper.CreateProps<DocumentCloseEventActor>(
            Context.System, helperServiceBridgeSupervisor, fontSyncSupervisor, auditEventWorker);
        _documentCloseEventActor = CreateActor(Context, docCloseProps, "document-close-event", true);

        // Create AppOpenEventActor and AppCloseEventActor
        var appOpenProps = actionActorWrapper.CreateProps<AppOpenEventActor>(Context.System);
        _appOpenEventActor = CreateActor(Context, appOpenProps, "app-open-event", true);

        var appCloseProps = actionActorWrapper.CreateProps<AppCloseEventActor>(Context.System, auditEventWorker);
        _appCloseEventActor = CreateActor(Context, appCloseProps, "app-close-event", true);

        // Create CreativeAppMonitorActor
        var creativeMonitorProps = actionActorWrapper.CreateProps<CreativeAppMonitorActor>(Context.System);
        // The reference is not stored, so this supervisor never routes messages to this child; it
        // exists only as a supervised child.
        CreateActor(Context, creativeMonitorProps, "creative-app-monitor", true);

        // Subscribe to ZeroMQ events
        SubscribeToZeroMqEvents();
        
        // Message handlers - generic forwarded message router
        // ZeroMqMessageReceivedForwarded base handler: routes events to specialized actors AFTER auth check
        ReceiveAsync<Quanero.Shareable.Contracts.Messages.ForwardMessage<ZeroMqMessageReceived>>(async msg => 
        {
            // Logs the full message data at debug level before routing.
            Logger.Debug("[SUPERVISOR] FORWARDED MESSAGE RECEIVED: Type='{0}' from '{1}', Data='{2}' - routing to specialized actor",
                msg.MessageType, msg.Message.SenderId, msg.Message.Data);
            // Because this handler is ReceiveAsync and awaits, Akka.NET holds the mailbox until
            // routing finishes, so auth checks run one message at a time, each for up to 5
            // seconds.
            await RouteToEventActorAsync(msg.Message);
        });
    }
    
    /// <summary>
    /// Routes incoming event messages to the appropriate specialized worker actor
    /// </summary>
    private async Task RouteToEventActorAsync(ZeroMqMessageReceived msg)
    {
        // Skip authentication check for events that don't require it
        if (Events.RequiresAuthentication(msg.EventType))
        {
            Logger.Info("[SUPERVISOR] Received event '{0}' that requires authentication, checking authentication status...", msg.EventType);
            try
            {
                // If the auth supervisor does not answer within the timeout, Ask throws, and the
                // catch below treats the event as unauthenticated.
                var authResponse = await _authManagerSupervisor.Ask<GetAuthStatusResponse>(
                    new GetAuthStatus(),
                    _authCheckTimeout);
                // Any state other than Authenticated, not only an explicit failure, rejects the
                // event.
                if (authResponse.State != Quanero.AuthManager.Contracts.Enums.AuthState.Authenticated)
                {
                    Logger.Warning("[SUPERVISOR] Received event '{0}' that requires authentication, but user is not authenticated.", msg.EventType);
                    SendAuthenticationFailedResponse(msg);
                    return;
                }
            }
            catch (Exception ex)
            {
                // CorrelationId may be null, so "N/A" is logged in its place.
                Logger.Error(ex, "[SUPERVISOR] Auth check failed for event '{0}', correlation ID: '{1}', treating as unauthenticated",
                    msg.EventType, msg.CorrelationId ?? "N/A");
                SendAuthenticationFailedResponse(msg);
                return;
            }

            Logger.Info("[SUPERVISOR] Event '{0}' authenticated, routing to handler.", msg.EventType);
        }

        // These cases must match the event types subscribed in SubscribeToZeroMqEvents and
        // unsubscribed in PostStop, so a new event type needs all three places.
        switch (msg.EventType)
        {
            case "FONTS_MISSING":
            case "DOCUMENT_OPEN":
            case "DOCUMENT_OPENED":
                // If the iWork monitor takes the event, the document-opened pool never sees it;
                // every other case falls through to the pool.
                if (TryRouteToIWorkMonitor(msg))
                    break;
                Logger.Debug("[SUPERVISOR] Routing {0} event to DocumentOpenedEventActor", msg.EventType);
                // Forward keeps the current Sender as the sender, so the child actor replies to
                // the original sender rather than to this supervisor.
                _documentOpenedEventActor.Forward(msg);
                break;

            case "DOCUMENT_CLOSED":
            case "DOCUMENT_CLOSE":
                Logger.Debug("[SUPERVISOR] Routing {0} event to DocumentCloseEventActor", msg.EventType);
                _documentCloseEventActor.Forward(msg);
                break;

            case "APP_OPEN":
                Logger.Debug("[SUPERVISOR] Routing {0} event to AppOpenEventActor", msg.EventType);
                _appOpenEventActor.Forward(msg);
                break;

            case "APP_CLOSE":
                Logger.Debug("[SUPERVISOR] Routing {0} event to AppCloseEventActor", msg.EventType);
                _appCloseEventActor.Forward(msg);
                break;

            // An unrecognised type is logged and dropped; no reply is sent to the ZeroMQ sender.
            default:
                Logger.Warning("[SUPERVISOR] Unknown event type: {0}, ignoring", msg.EventType);
                break;
        }
    }

    /// <summary>
    /// Intercepts panel-originated iWork scan requests (PANEL_ELECT_SBWIND sender with an iWork
    /// host) and forwards them to <see cref="IWorkDocumentMonitorActor"/>. Returns false if the
    /// event is anything else.
    /// </summary>
    private bool TryRouteToIWorkMonitor(ZeroMqMessageReceived msg)
    {
        // The sender id must match exactly, and empty data skips JSON parsing.
        if (msg.SenderId != "PANEL_ELECT_SBWIND" || string.IsNullOrEmpty(msg.Data))
            return false;

        try
        {
            using var doc = JsonDocument.Parse(msg.Data);
            // A missing "host" property yields null, which IsIWorkHost then judges.
            string? host = doc.RootElement.TryGetProperty("host", out var hostEl) ? hostEl.GetString() : null;

            if (!IWorkDocumentMonitorActor.IsIWorkHost(host))
                return false;

            string? path = doc.RootElement.TryGetProperty("path", out var pathEl) ? pathEl.GetString() : null;
            // A request with no path falls back to the normal document-opened handling, with a
            // warning.
            if (string.IsNullOrEmpty(path))
            {
                Logger.Warning("[SUPERVISOR] iWork scan request from panel has no document path");
                return false;
            }

            // If the monitor is not registered, the event also falls back to the document-opened
            // pool.
            if (!_actorDependencyResolver.TryGetActor(ActorRegistry.IWorkDocumentMonitor, out var iWorkMonitor))
            {
                Logger.Warning("[SUPERVISOR] IWorkDocumentMonitorActor not registered (unsupported platform), dropping scan request");
                return false;
            }

            // The correlation id is carried along with the host and path; Tell sends with this
            // supervisor as the sender.
            iWorkMonitor.Tell(new IWorkDocumentMonitorActor.ScanIWorkDocument(path!, host!, msg.CorrelationId));
            Logger.Info("[SUPERVISOR] Routed iWork scan to IWorkDocumentMonitorActor for host={0}, path={1}", host, path);
            return true;
        }
        catch (JsonException)
        {
            // Malformed JSON returns false, so the event goes to DocumentOpenedEventActor as
            // usual.
            return false;
        }
    }
    
    /// <summary>
    /// Replies on the response event type derived from the request's event type, addressed to the
    /// original sender with the same correlation id; the error code is the NotAuthenticated enum
    /// value formatted as its decimal number ("D").
    /// </summary>
    private void SendAuthenticationFailedResponse(ZeroMqMessageReceived msg)
    {
        ZmqHelper.SendZeroMqEvent(
            zeroMqClient: _zeroMqClient,
            logger: Logger,
            eventType: Events.GetResponseEventType(msg.EventType),
            requestFrom: msg.SenderId,
            correlationId: msg.CorrelationId,
            response: new ZeroMqOperationResult<bool, string, string>(false, "Authentication failed. User is not authenticated.", 
                  ZeroMqResponseErrorCode.NotAuthenticated.ToString("D"))
        );
    }
    
    /// <summary>
    /// All seven subscriptions name Self, not the child actors, so every event passes through the
    /// auth check and routing switch here.
    /// </summary>
    private void SubscribeToZeroMqEvents()
    {
        // Subscribe to events that this actor handles
        // These subscriptions will be setup to route to appropriate child actors
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage("FONTS_MISSING", Self));
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage("DOCUMENT_OPEN", Self));
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage("DOCUMENT_OPENED", Self));
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage("DOCUMENT_CLOSE", Self));
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage("DOCUMENT_CLOSED", Self));
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage("APP_OPEN", Self));
        _zeroMqSupervisor.Tell(_messageFactory.CreateSubscribeMessage("APP_CLOSE", Self));
    }
    
    /// <summary>
    /// Only logs before running the base start-up.
    /// </summary>
    protected override void PreStart()
    {
        Logger.Info("PluginManagementSupervisorActor PreStart...");
        base.PreStart();
    }

    /// <summary>
    /// Unsubscribes exactly the seven types subscribed at construction; the two lists must be kept
    /// in step.
    /// </summary>
    protected override void PostStop()
    {
        // Actor cleanup
        _zeroMqSupervisor.Tell(new UnSubscribeMessage("FONTS_MISSING", Self));
        _zeroMqSupervisor.Tell(new UnSubscribeMessage("DOCUMENT_OPEN", Self));
        _zeroMqSupervisor.Tell(new UnSubscribeMessage("DOCUMENT_OPENED", Self));
        _zeroMqSupervisor.Tell(new UnSubscribeMessage("DOCUMENT_CLOSE", Self));
        _zeroMqSupervisor.Tell(new UnSubscribeMessage("DOCUMENT_CLOSED", Self));
        _zeroMqSupervisor.Tell(new UnSubscribeMessage("APP_OPEN", Self));
        _zeroMqSupervisor.Tell(new UnSubscribeMessage("APP_CLOSE", Self));
        
        // The base PostStop runs after the unsubscribe messages are sent.
        Logger.Info("PluginManagementSupervisorActor stopped");
        base.PostStop();
    }

    /// <summary>
    /// Supplies only the actor system and the two actor references; the constructor's other
    /// parameters are not passed here.
    /// </summary>
    public static Props GetProps(
        ActorSystem actorSystem,
        IActionActorWrapper actionActorWrapper, 
        IActorRef helperServiceBridgeSupervisor,
        IActorRef fontSyncSupervisor)
    {
        return actionActorWrapper.CreateProps<PluginManagementSupervisorActor>(
            actorSystem, helperServiceBridgeSupervisor, fontSyncSupervisor);
    }
    
    /// <summary>
    /// Static, so the value is set before any instance is constructed; it limits each auth Ask and
    /// therefore how long one message can hold the mailbox.
    /// </summary>
    private static readonly TimeSpan _authCheckTimeout = TimeSpan.FromSeconds(5);
}
