/*
 * Receives ZeroMQ requests forwarded by the dealer actor, checks authentication where the event
 * requires it, parses each payload and passes it with its request context to a child handler actor
 * chosen by event name. The constructor resolves the peer actors and registers three message
 * handlers. An InitializeZeroMqHandlers message then creates any missing child handlers and
 * subscribes to each listed event, and DestroyZeroMqHandlers unsubscribes, stops the children and
 * clears their references. Each forwarded message is matched against a routing table, and every
 * routing method calls the generic HandleRequest with its own parser and target. Parse failures
 * still reach the target handler, carrying the exception, while authentication rejections are
 * answered from here through SendResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Quanero.FontCacheCleanup.Contracts.Models;
using Quanero.GraphQlClient.Interfaces;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;
using Quanero.Shareable.Core.Extensions;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using Quanero.ZeroMqRequestHandlers.Contracts.Serialization;
using Quanero.ZeroMqRequestHandlers.Handlers;
using Quanero.ZeroMqRequestHandlers.Actors;
using Quanero.SystemIOBridge.Contracts.Models;
using Quanero.PluginManagement.Contracts.Helpers;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.Analytics.Contracts.ActorMessages;
using Quanero.Sync.Contracts.ActorMessages;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Quanero.ZeroMqRequestHandlers;

/// <summary>
/// Actor that handles ZeroMQ requests for the Fonts and Sync system.
/// This actor manages the subscription to ZeroMQ events and routes them to appropriate handlers.
/// </summary>
public class ZeroMqRequestCoordinator : QuaneroSupervisorReceiveActor
{
    // Options for parsing project font status requests
    private static readonly JsonSerializerOptions _projectFontJsonOptions = new()
    {
        PropertyNameCaseInsensitive = true,
        Converters =
        {
            new JsonStringEnumConverter(JsonNamingPolicy.CamelCase, allowIntegerValues: true),
            new ActivationContextDictionarySystemTextJsonConverter()
        }
    };

    /// <summary>
    /// Events this actor subscribes to on initialize and unsubscribes from on destroy. The same
    /// list drives both loops, so the two stay symmetric. An event added here but not to the
    /// routing table in HandleForwardedMessage is still subscribed, but when it arrives it is only
    /// logged as having no handler.
    /// </summary>
    private readonly IList<ZeroMqRequestEvent> _eventsToHandle;
    private readonly ILoggingAdapter _logger;
    /// <summary>
    /// Builds the Props for every child handler, and is also passed to the base class constructor.
    /// </summary>
    private readonly IActionActorWrapper _actionActorWrapper;
    /// <summary>
    /// Kept after construction because the similar-fonts fetcher pool receives it, and the
    /// background-services state actor is resolved through it only when that handler is created.
    /// </summary>
    private readonly IActorDependencyResolver _actorDependencyResolver;
    /// <summary>
    /// Supplies the parse-and-validate function for almost every route; project font status
    /// requests use the static parser in this class instead.
    /// </summary>
    private readonly IZeroMqMessageValidator _validator;
    /// <summary>
    /// Handed to the font request access handler, the similar-fonts fetcher pool and the project
    /// font status handler.
    /// </summary>
    private readonly IGqlClient _gqlClient;
    /// <summary>
    /// Used directly by SendResponse for authentication rejections, and passed to the font
    /// activation handler.
    /// </summary>
    private readonly IZeroMqClient _zeroMqClient;
    /// <summary>
    /// Receives the SubscribeMessage and UnSubscribeMessage for each listed event, each naming this
    /// actor as the subscriber.
    /// </summary>
    private readonly IActorRef _zeroMqDealerSupervisorRef;
    /// <summary>
    /// Shared by the sync request, font activation, sync status, workspace switch, conflict
    /// resolution and project font status handlers.
    /// </summary>
    private readonly IActorRef _fontSyncSupervisorRef;
    /// <summary>
    /// Passed to the plugin request handler and the version details handler.
    /// </summary>
    private readonly IActorRef _fontVaultActorRef;
    /// <summary>
    /// Asked for the current auth state on every event that requires authentication, and also given
    /// to the auth request handler and the updater context handler.
    /// </summary>
    private readonly IActorRef _authManagerActorRef;
    /// <summary>
    /// Shared by both SystemIOBridgeHandler instances and by the font cache cleanup handler.
    /// </summary>
    private readonly IActorRef _systemIOBridgeSupervisorRef;
    private readonly IActorRef _offlineStateActorRef;
    private readonly IActorRef _installedFontsSupervisorRef;
    /// <summary>
    /// Child handler references are null until HandleInitialize runs and again after HandleDestroy;
    /// HandleRequest drops a request with a warning when its target is still null.
    /// </summary>
    private IActorRef? _syncRequestHandler;
    private IActorRef? _pluginRequestHandler;
    private IActorRef? _fontRequestAccessHandler;
    private IActorRef? _authRequestHandler;
    private IActorRef? _deviceInfoRequestHandler;
    private IActorRef? _fontActivationRequestHandler;
    private IActorRef? _fontsSyncStatusHandler;
    private IActorRef? _workspaceSwitchHandler;
    private IActorRef? _systemIOBridgeHandler;
    private IActorRef? _systemIOBridgePathExistsHandler;
    /// <summary>
    /// Created before _similarFontsHandler, because that handler receives this pool's reference
    /// when it is built.
    /// </summary>
    private IActorRef? _similarFontsFetcherPool;
    private IActorRef? _similarFontsHandler;
    private IActorRef? _fontDiffHandler;
    private IActorRef? _getVersionDetailsHandler; 
    private IActorRef? _installedFontsEventsHandler;
    private IActorRef? _offlineStateHandler;
    private IActorRef? _nextGenPreferencesHandler;
    private IActorRef? _plistChangeHandler;
    private IActorRef? _deactivateUnusedFontsForBudgetHandler;
    private IActorRef? _fontCacheCleanupHandler;
    private IActorRef? _fontCacheRestartHandler;
    private IActorRef? _analyticsContextSnapshotHandler;
    private IActorRef? _updaterContextHandler;
    private IActorRef? _appDeprecatedBlockedHandler;
    private IActorRef? _conflictResolutionHandler;
    private IActorRef? _backgroundServiceStateHandler;
    private IActorRef? _proxyCredentialsHandler;
    private IActorRef? _trackAuditEventHandler;
    private IActorRef? _projectFontStatusHandler;
    private IActorRef? _panelConfigHandler;
    private IActorRef? _writeDocumentProjectIdHandler;

    /// <summary>
    /// Resolves the peer actors once, up front, but does not create the child handlers; they wait
    /// for an InitializeZeroMqHandlers message, so a request routed before that finds a null
    /// handler.
    /// </summary>
    public ZeroMqRequestCoordinator(
        IActionActorWrapper actionActorWrapper,
        IActorDependencyResolver actorDependencyResolver,
        IZeroMqMessageValidator validator,
        IGqlClient gqlClient,
        IZeroMqClient zeroMqClient)
        : base(actionActorWrapper)
    {
        // Order here only sets the order of subscribe and unsubscribe messages; routing is by name
        // lookup, not by position.
        _eventsToHandle = new List<ZeroMqRequestEvent>
        {
            ZeroMqRequestEvent.PluginRequestReceived,
            ZeroMqRequestEvent.ActivateDeactivateRemoteFonts,
            ZeroMqRequestEvent.RequestAccess,
            ZeroMqRequestEvent.GetAuthStatus,
            ZeroMqRequestEvent.GetDeviceInfo,
            ZeroMqRequestEvent.StartLogin,
            ZeroMqRequestEvent.CompleteLogin,
            ZeroMqRequestEvent.CancelLogin,
            ZeroMqRequestEvent.RefreshToken,
            ZeroMqRequestEvent.RefreshUserInfo,
            ZeroMqRequestEvent.ActivateFonts,
            ZeroMqRequestEvent.StartLogout,
            ZeroMqRequestEvent.SwitchWorkspace,
            ZeroMqRequestEvent.GetAllFontsSyncStatus,
            ZeroMqRequestEvent.GetFontsSyncStatusByMdFives,
            ZeroMqRequestEvent.RefreshRemoteAssetList,
            ZeroMqRequestEvent.GetAllCleanupProgress,
            ZeroMqRequestEvent.GetSyncProgress,
            ZeroMqRequestEvent.SioPathExists,
            ZeroMqRequestEvent.SioCopy,
            ZeroMqRequestEvent.SioDelete,
            ZeroMqRequestEvent.SioPluginInstall,
            ZeroMqRequestEvent.SioPluginUninstall,
            ZeroMqRequestEvent.SimilarFonts,
            ZeroMqRequestEvent.FontDiff,
            ZeroMqRequestEvent.GetVersionDetails,
            ZeroMqRequestEvent.GetInstalledFontsMetadata,
            ZeroMqRequestEvent.GetOfflineState,
            ZeroMqRequestEvent.GetNextGenPreferences,
            ZeroMqRequestEvent.SetNextGenPreference,
            ZeroMqRequestEvent.PlistChange,
            ZeroMqRequestEvent.GetFontPerformanceBudget,
            ZeroMqRequestEvent.DeactivateUnusedFontsForBudget,
            ZeroMqRequestEvent.RefreshInstalledFonts,
            ZeroMqRequestEvent.GetLocalFontsScanStatus,
            ZeroMqRequestEvent.FontCacheCleanup,
            ZeroMqRequestEvent.FontCacheRestart,
            ZeroMqRequestEvent.GetAnalyticsContextSnapshot,
            ZeroMqRequestEvent.GetUpdaterContext,
            ZeroMqRequestEvent.SetAppDeprecatedBlocked,
            ZeroMqRequestEvent.GetAppDeprecatedBlocked,
            ZeroMqRequestEvent.ClearAppDeprecatedBlocked,
            ZeroMqRequestEvent.GetBackgroundServiceState,
            ZeroMqRequestEvent.GetActiveConflicts,
            ZeroMqRequestEvent.GetConflictResolutionHistory,
            ZeroMqRequestEvent.OverrideConflictDecision,
            ZeroMqRequestEvent.GetProxyCredentials,
            ZeroMqRequestEvent.SetProxyCredentials,
            ZeroMqRequestEvent.TrackAuditEvent,
            ZeroMqRequestEvent.ActivateProjectFonts,
            ZeroMqRequestEvent.DeactivateProjectFonts,
            ZeroMqRequestEvent.GetPanelConfig,
            ZeroMqRequestEvent.WriteDocumentProjectId
        };


        // Context is only available while the actor is being constructed or is handling a message,
        // so the logger is captured here for later use.
        _logger = Context.GetLogger();
        _actionActorWrapper = actionActorWrapper;
        _actorDependencyResolver = actorDependencyResolver;
        _validator = validator;
        _gqlClient = gqlClient;
        _zeroMqClient = zeroMqClient;
        // Peer actors are looked up by registry key and reused for the actor's whole life; their
        // references never change after construction.
        _zeroMqDealerSupervisorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.ZeroMqDealerActor);
        _fontSyncSupervisorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.FontSyncActor);
        _fontVaultActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.FontVaultActor);
        _authManagerActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.AuthManagerActor);
        _systemIOBridgeSupervisorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.SystemIOBridgeActor);
        _offlineStateActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.OfflineStateActor);
        _installedFontsSupervisorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.InstalledFontsActor);

        // Initialize runs synchronously. Destroy and forwarded requests use ReceiveAsync, which in
        // Akka.NET holds back the mailbox until the returned task completes. While an
        // authentication Ask or a handler stop is awaited, no other message is processed, so
        // requests stay in order.
        Receive<InitializeZeroMqHandlers>(HandleInitialize);
        ReceiveAsync<DestroyZeroMqHandlers>(HandleDestroy);
        ReceiveAsync<ForwardMessage<ZeroMqMessageReceived>>(HandleForwardedMessage);
    }

    /// <summary>
    /// Safe to repeat for existing children, since each field is assigned only when it is null; a
    /// second initialize keeps existing children and sends every subscription again.
    /// </summary>
    private void HandleInitialize(InitializeZeroMqHandlers message)
    {
        _logger.Info("Initializing ZeroMQ request handlers...");

        // If any factory throws, handlers created earlier in this block keep their fields, the
        // failing one stays null, and no subscriptions are sent; a later initialize creates only
        // the handlers still missing.
        try
        {
            // Create handlers if not already created
            _syncRequestHandler = _syncRequestHandler ?? CreateSyncRequestHandlerActor(_fontSyncSupervisorRef);
            _pluginRequestHandler = _pluginRequestHandler ?? CreatePluginRequestHandlerActor(_fontVaultActorRef);
            _fontRequestAccessHandler = _fontRequestAccessHandler ?? CreateFontRequestAccessHandlerActor(_gqlClient);
            _authRequestHandler = _authRequestHandler ?? CreateAuthRequestHandlerActor(_authManagerActorRef);
            _deviceInfoRequestHandler = _deviceInfoRequestHandler ?? CreateDeviceInfoRequestHandlerActor();
            _fontActivationRequestHandler = _fontActivationRequestHandler ?? CreateFontActivationRequestHandlerActor(_fontSyncSupervisorRef, _zeroMqClient);
            _fontsSyncStatusHandler = _fontsSyncStatusHandler ?? CreateFontsSyncStatusHandlerActor(_fontSyncSupervisorRef);
            _workspaceSwitchHandler = _workspaceSwitchHandler ?? CreateWorkspaceSwitchHandlerActor(_fontSyncSupervisorRef);
            // Two instances of the same handler type need distinct child names. Path-exists checks
            // go to their own instance and mailbox, separate from copy, delete and plugin install
            // or uninstall.
            _systemIOBridgeHandler = _systemIOBridgeHandler ?? CreateSystemIOBridgeHandlerActor(_systemIOBridgeSupervisorRef, "system-io-bridge-handler");
            _systemIOBridgePathExistsHandler = _systemIOBridgePathExistsHandler ?? CreateSystemIOBridgeHandlerActor(_systemIOBridgeSupervisorRef, "system-io-bridge-path-exists-handler");
            // The fetcher pool must exist before the next line, which passes it to the similar
            // fonts handler.
            _similarFontsFetcherPool = _similarFontsFetcherPool ?? CreateSimilarFontsFetcherPoolActor(_actorDependencyResolver, _gqlClient);
            _similarFontsHandler = _similarFontsHandler ?? CreateSimilarFontsHandlerActor(_similarFontsFetcherPool);
            _fontDiffHandler = _fontDiffHandler ?? CreateFontDiffHandlerActor();
            _getVersionDetailsHandler = _getVersionDetailsHandler ?? CreateGetVersionDetailsHandlerActor(_fontVaultActorRef);
            _installedFontsEventsHandler = _installedFontsEventsHandler ?? CreateInstalledFontsEventsHandlerActor(_installedFontsSupervisorRef);
            _offlineStateHandler = _offlineStateHandler ?? CreateOfflineStateHandlerActor(_offlineStateActorRef);
            _nextGenPreferencesHandler = _nextGenPreferencesHandler ?? CreateNextGenPreferencesHandlerActor();
            _plistChangeHandler = _plistChangeHandler ?? CreatePlistChangeHandlerActor();
            _deactivateUnusedFontsForBudgetHandler = _deactivateUnusedFontsForBudgetHandler ?? CreateDeactivateUnusedFontsForBudgetHandlerActor();
            _fontCacheCleanupHandler = _fontCacheCleanupHandler ?? CreateFontCacheCleanupHandlerActor(_systemIOBridgeSupervisorRef);
            _fontCacheRestartHandler = _fontCacheRestartHandler ?? CreateFontCacheRestartHandlerActor();
            _analyticsContextSnapshotHandler = _analyticsContextSnapshotHandler ?? CreateAnalyticsContextSnapshotHandlerActor();
            _updaterContextHandler = _updaterContextHandler ?? CreateUpdaterContextRequestHandlerActor();
            _appDeprecatedBlockedHandler = _appDeprecatedBlockedHandler ?? CreateAppDeprecatedBlockedRequestHandlerActor();
            _conflictResolutionHandler = _conflictResolutionHandler ?? CreateConflictResolutionHandlerActor(_fontSyncSupervisorRef);
            _backgroundServiceStateHandler = _backgroundServiceStateHandler ?? CreateBackgroundServiceStateHandlerActor();
            _proxyCredentialsHandler = _proxyCredentialsHandler ?? CreateProxyCredentialsHandlerActor();
            _trackAuditEventHandler = _trackAuditEventHandler ?? CreateTrackAuditEventHandlerActor();
            _projectFontStatusHandler = _projectFontStatusHandler ?? CreateProjectFontStatusHandlerActor(_fontSyncSupervisorRef);
            _panelConfigHandler = _panelConfigHandler ?? CreatePanelConfigHandlerActor();
            _writeDocumentProjectIdHandler = _writeDocumentProjectIdHandler ?? CreateWriteDocumentProjectIdHandlerActor();

            // Subscribe to ZeroMQ events
            foreach (var eventType in _eventsToHandle)
            {
                _logger.Debug("Subscribing to ZeroMQ event: {EventType}", eventType.ToEventName());
                // The event name sent here must equal the key used in the routing table, and both
                // come from ToEventName.
                _zeroMqDealerSupervisorRef.Tell(new SubscribeMessage(eventType.ToEventName(), Self));
            }

            // Send success response
            Sender.Tell(new InitializeZeroMqHandlersResponse(null));
        }
        catch (System.Exception ex)
        {
            _logger.Error(ex, "Error initializing ZeroMQ request handlers");
            // The exception is caught and returned to the sender rather than rethrown, so it does
            // not reach this actor's supervisor and cause a restart.
            Sender.Tell(new InitializeZeroMqHandlersResponse(ex));
        }
    }

    /// <summary>
    /// Unsubscribes first and then stops children. Because this runs under ReceiveAsync, requests
    /// already queued wait until it finishes, then find null handlers and are dropped with a
    /// warning.
    /// </summary>
    private async Task HandleDestroy(DestroyZeroMqHandlers message)
    {
        _logger.Info("Destroying ZeroMQ request handlers...");

        try
        {
            // Unsubscribe from ZeroMQ events
            foreach (var eventType in _eventsToHandle)
            {
                _logger.Debug("Unsubscribing from ZeroMQ event: {EventType}", eventType.ToEventName());
                _zeroMqDealerSupervisorRef.Tell(new UnSubscribeMessage(eventType.ToEventName(), Self));
            }

            // Stop handler actors
            await StopHandlerActor(_syncRequestHandler);
            await StopHandlerActor(_pluginRequestHandler);
            await StopHandlerActor(_fontRequestAccessHandler);
            await StopHandlerActor(_authRequestHandler);
            await StopHandlerActor(_deviceInfoRequestHandler);
            await StopHandlerActor(_fontActivationRequestHandler);
            await StopHandlerActor(_fontsSyncStatusHandler);
            await StopHandlerActor(_workspaceSwitchHandler);
            await StopHandlerActor(_systemIOBridgeHandler);
            await StopHandlerActor(_systemIOBridgePathExistsHandler);
            await StopHandlerActor(_similarFontsHandler);
            await StopHandlerActor(_similarFontsFetcherPool);
            await StopHandlerActor(_fontDiffHandler);
            await StopHandlerActor(_getVersionDetailsHandler);
            await StopHandlerActor(_installedFontsEventsHandler);
            await StopHandlerActor(_offlineStateHandler);
            await StopHandlerActor(_nextGenPreferencesHandler);
            await StopHandlerActor(_plistChangeHandler);
            await StopHandlerActor(_deactivateUnusedFontsForBudgetHandler);
            await StopHandlerActor(_fontCacheCleanupHandler);
            await StopHandlerActor(_fontCacheRestartHandler);
            await StopHandlerActor(_analyticsContextSnapshotHandler);
            await StopHandlerActor(_updaterContextHandler);
            await StopHandlerActor(_appDeprecatedBlockedHandler);
            await StopHandlerActor(_conflictResolutionHandler);
            await StopHandlerActor(_backgroundServiceStateHandler);
            await StopHandlerActor(_proxyCredentialsHandler);
            await StopHandlerActor(_trackAuditEventHandler);
            await StopHandlerActor(_projectFontStatusHandler);
            await StopHandlerActor(_panelConfigHandler);
            await StopHandlerActor(_writeDocumentProjectIdHandler);

            // Clearing the references lets a later InitializeZeroMqHandlers recreate every child
            // through its null check; left set, the stopped references would be reused.
            _syncRequestHandler = _pluginRequestHandler = _fontRequestAccessHandler = _authRequestHandler =
                _deviceInfoRequestHandler = _fontActivationRequestHandler = _fontsSyncStatusHandler =
                _workspaceSwitchHandler = _systemIOBridgeHandler = _systemIOBridgePathExistsHandler =
                _similarFontsHandler = _similarFontsFetcherPool = _fontDiffHandler = _getVersionDetailsHandler =
                _installedFontsEventsHandler = _offlineStateHandler = _nextGenPreferencesHandler =
                _plistChangeHandler = _deactivateUnusedFontsForBudgetHandler = _fontCacheCleanupHandler =
                _fontCacheRestartHandler = _analyticsContextSnapshotHandler = _updaterContextHandler =
                _appDeprecatedBlockedHandler = _conflictResolutionHandler = _backgroundServiceStateHandler =
                _proxyCredentialsHandler = _trackAuditEventHandler = _projectFontStatusHandler =
                _panelConfigHandler = _writeDocumentProjectIdHandler = null;

            // Send success response
            Sender.Tell(new DestroyZeroMqHandlersResponse(null));
        }
        catch (System.Exception ex)
        {
            _logger.Error(ex, "Error destroying ZeroMQ request handlers");
            // If a stop throws, the children after it stay running and no references are cleared,
            // so a following initialize reuses all of them; the exception goes back in the
            // response.
            Sender.Tell(new DestroyZeroMqHandlersResponse(ex));
        }
    }

    private async Task HandleForwardedMessage(ForwardMessage<ZeroMqMessageReceived> forwardMessage)
    {
        // The message type is the event name string, which is matched directly against the routing
        // table keys.
        var eventType = forwardMessage.MessageType;
        var message = forwardMessage.Message;

        // Define handlers for all subscribed events
        var eventHandlers = new Dictionary<string, Action<ZeroMqMessageReceived>>
        {
            { ZeroMqRequestEvent.ActivateDeactivateRemoteFonts.ToEventName(), HandleActivationDeactivationRequest },
            { ZeroMqRequestEvent.PluginRequestReceived.ToEventName(), HandlePluginRequest },
            { ZeroMqRequestEvent.RequestAccess.ToEventName(), HandleRequestAccessRequest },
            { ZeroMqRequestEvent.GetAuthStatus.ToEventName(), HandleGetAuthStatusRequest },
            { ZeroMqRequestEvent.GetDeviceInfo.ToEventName(), HandleGetDeviceInfoRequest },
            { ZeroMqRequestEvent.StartLogin.ToEventName(), HandleStartLoginRequest },
            { ZeroMqRequestEvent.CompleteLogin.ToEventName(), HandleCompleteLoginRequest },
            { ZeroMqRequestEvent.CancelLogin.ToEventName(), HandleCancelLoginRequest },
            { ZeroMqRequestEvent.RefreshToken.ToEventName(), HandleRefreshTokenRequest },
            { ZeroMqRequestEvent.RefreshUserInfo.ToEventName(), HandleRefreshUserInfoRequest },
            { ZeroMqRequestEvent.ActivateFonts.ToEventName(), HandleFontActivationRequest },
            { ZeroMqRequestEvent.StartLogout.ToEventName(), HandleStartLogoutRequest },
            { ZeroMqRequestEvent.SwitchWorkspace.ToEventName(), HandleSwitchWorkspaceRequest },
            { ZeroMqRequestEvent.GetAllFontsSyncStatus.ToEventName(), HandleGetAllFontsSyncStatusRequest },
            { ZeroMqRequestEvent.GetFontsSyncStatusByMdFives.ToEventName(), HandleGetFontsSyncStatusByMdFivesRequest },
            { ZeroMqRequestEvent.RefreshRemoteAssetList.ToEventName(), HandleRefreshRemoteAssetListRequest },
            { ZeroMqRequestEvent.GetAllCleanupProgress.ToEventName(), HandleGetAllCleanupProgressRequest },
            { ZeroMqRequestEvent.GetSyncProgress.ToEventName(), HandleGetSyncProgressRequest },
            { ZeroMqRequestEvent.SioPathExists.ToEventName(), HandleSioPathExistsRequest },
            { ZeroMqRequestEvent.SioCopy.ToEventName(), HandleSioCopyRequest },
            { ZeroMqRequestEvent.SioDelete.ToEventName(), HandleSioDeleteRequest },
            { ZeroMqRequestEvent.SioPluginInstall.ToEventName(), HandleSioPluginInstallRequest },
            { ZeroMqRequestEvent.SioPluginUninstall.ToEventName(), HandleSioPluginUninstallRequest },
            { ZeroMqRequestEvent.SimilarFonts.ToEventName(), HandleSimilarFontsRequest },
            { ZeroMqRequestEvent.FontDiff.ToEventName(), HandleFontDiffRequest },
            { ZeroMqRequestEvent.GetVersionDetails.ToEventName(), HandleGetVersionDetailsRequest },
            { ZeroMqRequestEvent.GetInstalledFontsMetadata.ToEventName(), HandleGetInstalledFontsMetadataRequest },
            { ZeroMqRequestEvent.GetOfflineState.ToEventName(), HandleGetOfflineStateRequest },
            { ZeroMqRequestEvent.GetNextGenPreferences.ToEventName(), HandleGetNextGenPreferencesRequest },
            { ZeroMqRequestEvent.SetNextGenPreference.ToEventName(), HandleSetNextGenPreferenceRequest },
            { ZeroMqRequestEvent.PlistChange.ToEventName(), HandlePlistChangeRequest },
            { ZeroMqRequestEvent.GetFontPerformanceBudget.ToEventName(), HandleGetFontPerformanceBudgetRequest },
            { ZeroMqRequestEvent.DeactivateUnusedFontsForBudget.ToEventName(), HandleDeactivateUnusedFontsForBudgetRequest },
            { ZeroMqRequestEvent.RefreshInstalledFonts.ToEventName(), HandleRefreshInstalledFontsRequest },
            { ZeroMqRequestEvent.FontCacheCleanup.ToEventName(), HandleFontCacheCleanupRequest },
            { ZeroMqRequestEvent.FontCacheRestart.ToEventName(), HandleFontCacheRestartRequest },
            { ZeroMqRequestEvent.GetLocalFontsScanStatus.ToEventName(), HandleGetLocalFontsScanStatusRequest },
            { ZeroMqRequestEvent.GetAnalyticsContextSnapshot.ToEventName(), HandleGetAnalyticsContextSnapshotRequest },
            { ZeroMqRequestEvent.GetUpdaterContext.ToEventName(), HandleGetUpdaterContextRequest },
            { ZeroMqRequestEvent.SetAppDeprecatedBlocked.ToEventName(), HandleSetAppDeprecatedBlockedRequest },
            { ZeroMqRequestEvent.GetAppDeprecatedBlocked.ToEventName(), HandleGetAppDeprecatedBlockedRequest },
            { ZeroMqRequestEvent.ClearAppDeprecatedBlocked.ToEventName(), HandleClearAppDeprecatedBlockedRequest },
            { ZeroMqRequestEvent.GetActiveConflicts.ToEventName(), HandleGetActiveConflictsRequest },
            { ZeroMqRequestEvent.GetConflictResolutionHistory.ToEventName(), HandleGetConflictResolutionHistoryRequest },
            { ZeroMqRequestEvent.OverrideConflictDecision.ToEventName(), HandleOverrideConflictDecisionRequest },
            { ZeroMqRequestEvent.GetBackgroundServiceState.ToEventName(), HandleGetBackgroundServiceStateRequest },
            { ZeroMqRequestEvent.GetProxyCredentials.ToEventName(), HandleGetProxyCredentialsRequest },
            { ZeroMqRequestEvent.SetProxyCredentials.ToEventName(), HandleSetProxyCredentialsRequest },
            { ZeroMqRequestEvent.TrackAuditEvent.ToEventName(), HandleTrackAuditEventRequest },
            { ZeroMqRequestEvent.ActivateProjectFonts.ToEventName(), HandleActivateProjectFontsRequest },
            { ZeroMqRequestEvent.DeactivateProjectFonts.ToEventName(), HandleDeactivateProjectFontsRequest },
            { ZeroMqRequestEvent.GetPanelConfig.ToEventName(), HandleGetPanelConfigRequest },
            { ZeroMqRequestEvent.WriteDocumentProjectId.ToEventName(), HandleWriteDocumentProjectIdRequest }
        };

        // Log the event
        _logger.Info("Received ZeroMQ message of type: {EventType} from {SenderId}", eventType, message.SenderId);

        // Check authentication before proceeding (except for auth-related events)
        if (ZeroMqRequestEventExtensions.RequiresAuthentication(eventType))
        {
            try
            {
                // Any state other than Authenticated is rejected. Because this is awaited inside
                // ReceiveAsync, the whole mailbox waits for the auth manager's reply.
                var authStatus = await _authManagerActorRef.Ask<GetAuthStatusResponse>(new GetAuthStatus());
                if (authStatus.State != AuthState.Authenticated)
                {
                    Logger.Warning("[SUPERVISOR] Received event '{0}' that requires authentication, but user is not authenticated.", eventType);
                    // The rejection goes out under the response event paired with the request
                    // event, so the client can match it by event name and correlation id.
                    var requestEvent = ZeroMqRequestEventExtensions.EventNameToZeroMqRequestEvent(eventType);
                    var responseEvent = requestEvent.ToResponseEvent();
                    var responseEventName = responseEvent.ToEventName();

                    // Send authentication error response
                    SendResponse(responseEventName, message.SenderId, message.CorrelationId,
                        new { success = false, error = "Authentication failed. User is not authenticated.", errorCode = ZeroMqResponseErrorCode.Unauthorized.ToString("D") });
                    // Rejected requests never reach a handler or its validator.
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any failure of the Ask, such as a timeout or an exception from the auth manager,
                // is treated the same as an unauthenticated user.
                _logger.Error(ex, "Failed to get authentication status for event '{EventType}', treating as unauthenticated, CorrelationId: {CorrelationId}", eventType, message.CorrelationId ?? "N/A");
                var requestEvent = ZeroMqRequestEventExtensions.EventNameToZeroMqRequestEvent(eventType);
                var responseEvent = requestEvent.ToResponseEvent();
                var responseEventName = responseEvent.ToEventName();

                // A null correlation id is sent as an empty string here. The error code is passed
                // as the enum itself, which the default serializer writes as a number.
                SendResponse(responseEventName, message.SenderId, message.CorrelationId ?? string.Empty,
                    new { success = false, error = "Authentication check failed", errorCode = ZeroMqResponseErrorCode.Unauthorized });
                return;
            }
        }
        
        // Handle the event with the appropriate handler without blocking
        if (eventHandlers.TryGetValue(eventType, out var handler))
        {
            // The routing methods only parse and Tell, so this returns without waiting for the
            // child handler's work.
            handler(message);
        }
        else
        {
            // Unknown events are logged only; no response is sent to the client.
            _logger.Warning("No handler found for ZeroMQ event type: {EventType}", eventType);
        }
    }

    /// <summary>
    /// Remote activation and deactivation go to the sync request handler, which also receives
    /// RefreshRemoteAssetList.
    /// </summary>
    private void HandleActivationDeactivationRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ActivateDeactivateRemoteFontsRequest>(message, _syncRequestHandler,
            _validator.ValidateAndParseActivationRequest, "Sync");
    }

    private void HandlePluginRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<FontMetaDataApiRequest>(message, _pluginRequestHandler,
            _validator.ValidateAndParseFetchMetadataRequest, "Plugin");
    }

    private void HandleRequestAccessRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<FontRequestAccessData>(message, _fontRequestAccessHandler,
            _validator.ValidateAndParseFontRequestAccess, "Font Request Access");
    }

    /// <summary>
    /// The auth request handler serves auth status, login start, complete and cancel, token and
    /// user info refresh, logout, and SwitchWorkspace; each arrives as a wrapper of a different
    /// request type.
    /// </summary>
    private void HandleGetAuthStatusRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetAuthStatusRequest>(message, _authRequestHandler,
            _validator.ValidateAndParseGetAuthStatusRequest, "Auth");
    }

    private void HandleGetDeviceInfoRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetDeviceInfoRequest>(message, _deviceInfoRequestHandler,
            _validator.ValidateAndParseGetDeviceInfoRequest, "DeviceInfo");
    }

    private void HandleStartLogoutRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqStartLogoutRequest>(message, _authRequestHandler,
            _validator.ValidateAndParseStartLogoutRequest, "Auth");
    }

    private void HandleStartLoginRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqStartLoginRequest>(message, _authRequestHandler,
            _validator.ValidateAndParseStartLoginRequest, "Auth");
    }

    private void HandleCompleteLoginRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqCompleteLoginRequest>(message, _authRequestHandler,
            _validator.ValidateAndParseCompleteLoginRequest, "Auth");
    }

    private void HandleCancelLoginRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqCancelLoginRequest>(message, _authRequestHandler,
            _validator.ValidateAndParseCancelLoginRequest, "Auth");
    }

    private void HandleRefreshTokenRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqRefreshTokenRequest>(message, _authRequestHandler,
            _validator.ValidateAndParseRefreshTokenRequest, "Auth");
    }

    private void HandleRefreshUserInfoRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqRefreshUserInfoRequest>(message, _authRequestHandler,
            _validator.ValidateAndParseRefreshUserInfoRequest, "Auth");
    }

    /// <summary>
    /// SwitchWorkspace goes to the auth request handler. The workspace switch handler instead
    /// receives the cleanup-progress and sync-progress queries below.
    /// </summary>
    private void HandleSwitchWorkspaceRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqSwitchWorkspaceRequest>(message, _authRequestHandler,
            _validator.ValidateAndParseSwitchWorkspaceRequest, "Auth");
    }

    private void HandleFontActivationRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<DirectFontActivationRequest>(message, _fontActivationRequestHandler,
            _validator.ValidateAndParseFontActivationRequest, "FontActivation");
    }

    /// <summary>
    /// Both sync status queries share one handler, which can tell them apart only by the request
    /// type inside the wrapper.
    /// </summary>
    private void HandleGetAllFontsSyncStatusRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetAllFontsSyncStatusRequest>(message, _fontsSyncStatusHandler,
            _validator.ValidateAndParseGetAllFontsSyncStatusRequest, "GetAllFontsSyncStatus");
    }

    private void HandleGetFontsSyncStatusByMdFivesRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetFontsSyncStatusByMdFivesRequest>(message, _fontsSyncStatusHandler,
            _validator.ValidateAndParseGetFontsSyncStatusByMdFivesRequest, "GetFontsSyncStatusByMdFives");
    }

    private void HandleRefreshRemoteAssetListRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqRefreshRemoteAssetListRequest>(message, _syncRequestHandler,
            _validator.ValidateAndParseRefreshRemoteAssetListRequest, "RefreshRemoteAssetList");
    }

    /// <summary>
    /// Cleanup-progress and sync-progress queries are both served by the workspace switch handler.
    /// </summary>
    private void HandleGetAllCleanupProgressRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetAllCleanupProgressRequest>(message, _workspaceSwitchHandler,
            _validator.ValidateAndParseGetAllCleanupProgressRequest, "GetAllCleanupProgress");
    }

    private void HandleGetSyncProgressRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetSyncProgressRequest>(message, _workspaceSwitchHandler,
            _validator.ValidateAndParseGetSyncProgressRequest, "GetSyncProgress");
    }

    /// <summary>
    /// Uses the dedicated path-exists instance rather than the general system IO bridge handler.
    /// </summary>
    private void HandleSioPathExistsRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<PathExistsRequest>(message, _systemIOBridgePathExistsHandler,
            _validator.ValidateAndParsePathExistsRequest, "SioPathExists");
    }

    /// <summary>
    /// Copy, delete, plugin install and plugin uninstall share the general instance, so they queue
    /// in that one actor's mailbox.
    /// </summary>
    private void HandleSioCopyRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<CopyRequest>(message, _systemIOBridgeHandler,
            _validator.ValidateAndParseCopyRequest, "SioCopy");
    }

    private void HandleSioDeleteRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<DeleteRequest>(message, _systemIOBridgeHandler,
            _validator.ValidateAndParseDeleteRequest, "SioDelete");
    }

    private void HandleSioPluginInstallRequest(ZeroMqMessageReceived message)
    {
        // Fully qualified so the system IO bridge model type is chosen for this route.
        HandleRequest<Quanero.SystemIOBridge.Contracts.Models.PluginInstallRequest>(message, _systemIOBridgeHandler,
            _validator.ValidateAndParsePluginInstallRequest, "SioPluginInstall");
    }

    private void HandleSioPluginUninstallRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<Quanero.SystemIOBridge.Contracts.Models.PluginUninstallRequest>(message, _systemIOBridgeHandler,
            _validator.ValidateAndParsePluginUninstallRequest, "SioPluginUninstall");
    }

    /// <summary>
    /// Reading and setting preferences share one handler instance.
    /// </summary>
    private void HandleGetNextGenPreferencesRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetNextGenPreferencesRequest>(message, _nextGenPreferencesHandler,
            _validator.ValidateAndParseGetNextGenPreferencesRequest, "GetNextGenPreferences");
    }

    private void HandleSetNextGenPreferenceRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqSetNextGenPreferenceRequest>(message, _nextGenPreferencesHandler,
            _validator.ValidateAndParseSetNextGenPreferenceRequest, "SetNextGenPreference");
    }
    private void HandlePlistChangeRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqPlistChangeRequest>(message, _plistChangeHandler,
            _validator.ValidateAndParsePlistChangeRequest, "PlistChange");
    }

    private void HandleGetOfflineStateRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetOfflineStateRequest>(message, _offlineStateHandler,
            _validator.ValidateAndParseGetOfflineStateRequest, "GetOfflineState");
    }

    /// <summary>
    /// The similar fonts handler was created with the fetcher pool reference, so lookups for this
    /// route pass through that pool.
    /// </summary>
    private void HandleSimilarFontsRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<SimilarFontsRequestData>(message, _similarFontsHandler,
            _validator.ValidateAndParseSimilarFontsRequest, "GetSimilarFonts");
    }

    private void HandleFontDiffRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<FontDiffRequestData>(message, _fontDiffHandler,
            _validator.ValidateAndParseFontDiffRequest, "FontDiff");
    }

    private void HandleWriteDocumentProjectIdRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<WriteDocumentProjectIdRequestData>(message, _writeDocumentProjectIdHandler,
            _validator.ValidateAndParseWriteDocumentProjectIdRequest, "WriteDocumentProjectId");
    }

    private void HandleGetVersionDetailsRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<GetVersionDetailsRequestData>(message, _getVersionDetailsHandler,
            _validator.ValidateAndParseGetVersionDetailsRequest, "GetVersionDetails");
    }

    /// <summary>
    /// The installed fonts handler serves three events: metadata, refresh and local scan status.
    /// </summary>
    private void HandleGetInstalledFontsMetadataRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetInstalledFontsMetadata>(message, _installedFontsEventsHandler,
            _validator.ValidateAndParseGetInstalledFontsMetadataRequest, "GetInstalledFontsMetadata");
    }

    private void HandleRefreshInstalledFontsRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqRefreshInstalledFontsRequest>(message, _installedFontsEventsHandler,
            _validator.ValidateAndParseRefreshInstalledFontsRequest, "RefreshInstalledFonts");
    }

    private void HandleGetLocalFontsScanStatusRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetLocalFontsScanStatusRequest>(message, _installedFontsEventsHandler,
            _validator.ValidateAndParseGetLocalFontsScanStatusRequest, "GetLocalFontsScanStatus");
    }

    private void HandleFontCacheCleanupRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<FontCacheCleanupRequest>(message, _fontCacheCleanupHandler,
            _validator.ValidateAndParseFontCacheCleanupRequest, "FontCacheCleanup");
    }

    private void HandleFontCacheRestartRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<FontCacheRestartRequest>(message, _fontCacheRestartHandler,
            _validator.ValidateAndParseFontCacheRestartRequest, "FontCacheRestart");
    }

    private void HandleGetAnalyticsContextSnapshotRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetAnalyticsContextSnapshotRequest>(message, _analyticsContextSnapshotHandler,
            _validator.ValidateAndParseGetAnalyticsContextSnapshotRequest, "AnalyticsContextSnapshot");
    }

    private void HandleGetUpdaterContextRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetUpdaterContextRequest>(message, _updaterContextHandler,
            _validator.ValidateAndParseGetUpdaterContextRequest, "UpdaterContext");
    }

    /// <summary>
    /// The set, get and clear operations on the app-deprecated-blocked state all go to the same
    /// handler.
    /// </summary>
    private void HandleSetAppDeprecatedBlockedRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqSetAppDeprecatedBlockedRequest>(message, _appDeprecatedBlockedHandler,
            _validator.ValidateAndParseSetAppDeprecatedBlockedRequest, "SetAppDeprecatedBlocked");
    }

    private void HandleGetAppDeprecatedBlockedRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetAppDeprecatedBlockedRequest>(message, _appDeprecatedBlockedHandler,
            _validator.ValidateAndParseGetAppDeprecatedBlockedRequest, "GetAppDeprecatedBlocked");
    }

    private void HandleClearAppDeprecatedBlockedRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqClearAppDeprecatedBlockedRequest>(message, _appDeprecatedBlockedHandler,
            _validator.ValidateAndParseClearAppDeprecatedBlockedRequest, "ClearAppDeprecatedBlocked");
    }

    /// <summary>
    /// Active conflicts, resolution history and decision overrides share the conflict resolution
    /// handler.
    /// </summary>
    private void HandleGetActiveConflictsRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetActiveConflictsRequest>(message, _conflictResolutionHandler,
            _validator.ValidateAndParseGetActiveConflictsRequest, "GetActiveConflicts");
    }

    private void HandleGetConflictResolutionHistoryRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetConflictResolutionHistoryRequest>(message, _conflictResolutionHandler,
            _validator.ValidateAndParseGetConflictResolutionHistoryRequest, "GetConflictResolutionHistory");
    }

    private void HandleOverrideConflictDecisionRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqOverrideConflictDecisionRequest>(message, _conflictResolutionHandler,
            _validator.ValidateAndParseOverrideConflictDecisionRequest, "OverrideConflictDecision");
    }

    private void HandleGetBackgroundServiceStateRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetBackgroundServiceStateRequest>(message, _backgroundServiceStateHandler,
            _validator.ValidateAndParseGetBackgroundServiceStateRequest, "BackgroundServiceState");
    }

    private void HandleGetPanelConfigRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetPanelConfigRequest>(message, _panelConfigHandler,
            _validator.ValidateAndParseGetPanelConfigRequest, "PanelConfig");
    }

    /// <summary>
    /// Reading and writing proxy credentials share a single handler.
    /// </summary>
    private void HandleGetProxyCredentialsRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetProxyCredentialsRequest>(message, _proxyCredentialsHandler,
            _validator.ValidateAndParseGetProxyCredentialsRequest, "GetProxyCredentials");
    }

    private void HandleSetProxyCredentialsRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqSetProxyCredentialsRequest>(message, _proxyCredentialsHandler,
            _validator.ValidateAndParseSetProxyCredentialsRequest, "SetProxyCredentials");
    }

    private void HandleTrackAuditEventRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqTrackAuditEventRequest>(message, _trackAuditEventHandler,
            _validator.ValidateAndParseTrackAuditEventRequest, "TrackAuditEvent");
    }

    private void HandleActivateProjectFontsRequest(ZeroMqMessageReceived message)
    {
        // Activate and deactivate use the same parser and handler, and the label differs only in
        // logs. Whatever tells the two apart must come from the request body or from the context
        // built from the message.
        HandleRequest<ProjectFontStatusRequest>(
            message,
            _projectFontStatusHandler,
            ValidateAndParseProjectFontStatusRequest,
            "ActivateProjectFonts");
    }

    private void HandleDeactivateProjectFontsRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ProjectFontStatusRequest>(
            message,
            _projectFontStatusHandler,
            ValidateAndParseProjectFontStatusRequest,
            "DeactivateProjectFonts");
    }

    /// <summary>
    /// Rejects null, empty or whitespace-only data with ArgumentException. JSON that deserializes
    /// to null, such as the literal null, also throws ArgumentException, and malformed JSON throws
    /// from the serializer. The shared options match property names case-insensitively and accept
    /// enums as camel-case names or as integers. All of these exceptions are caught in
    /// HandleRequest and forwarded to the handler.
    /// </summary>
    private static ProjectFontStatusRequest ValidateAndParseProjectFontStatusRequest(
        ZeroMqMessageReceived message)
    {
        if (string.IsNullOrWhiteSpace(message.Data))
        {
            throw new ArgumentException("Request data is empty");
        }
        return JsonSerializer.Deserialize<ProjectFontStatusRequest>(message.Data, _projectFontJsonOptions)
               ?? throw new ArgumentException("Failed to deserialize ProjectFontStatusRequest");
    }


    /// <summary>
    /// Shared routing step for every request type. With a null handler the request is dropped with
    /// a warning and no reply. Otherwise the parsed request, or the parse exception, is sent in a
    /// wrapper carrying the request context.
    /// </summary>
    private void HandleRequest<TRequest>(
        ZeroMqMessageReceived message,
        IActorRef? handler,
        Func<ZeroMqMessageReceived, TRequest> validatorFunc,
        string handlerName)
        where TRequest : class
    {
        if (handler == null)
        {
            _logger.Warning("{HandlerName} request handler not initialized", handlerName);
            return;
        }

        // Built before the try block so that the success and failure wrappers carry the same
        // context; an exception thrown here is not caught by this method.
        var context = ZeroMqRequestContext.CreateContext(message);

        try
        {
            // Every exception from the parser counts as a validation failure, whatever its type.
            var request = validatorFunc(message);
            // Envelope message with context
            var wrapper = new ZeroMqMessageWrapper<TRequest>
            {
                Data = request,
                Context = context
            };
            // Tell does not wait for the handler, so any error the handler has later cannot come
            // back here.
            handler.Tell(wrapper);
            _logger.Debug("Routed {HandlerName} request to handler", handlerName);
        }
        catch (Exception ex)
        {
            // A failed parse is not answered here; the handler receives the exception so it can
            // build the same kind of error response as for its own failures.
            _logger.Warning(ex, "Validation error for {HandlerName} request from {SenderId}, forwarding to handler for error response", handlerName, message.SenderId);
            // Forward validation error to the registered handler so it can send a consistent error response
            var wrapper = new ZeroMqMessageWrapper<TRequest>
            {
                Data = default!,
                Context = context,
                ValidationException = ex
            };
            // In this wrapper Data is null, so a handler must check ValidationException before
            // reading Data.
            handler.Tell(wrapper);
        }
    }

    /// <summary>
    /// Each factory builds Props through the wrapper with the dependencies that handler needs, then
    /// creates a child under a fixed name; names must be unique among this actor's children.
    /// </summary>
    private IActorRef CreateSyncRequestHandlerActor(IActorRef syncSupervisor)
    {
        var props = _actionActorWrapper.CreateProps<SyncRequestHandler>(Context.System, syncSupervisor);
        return CreateActor(Context, props, "sync-request-handler");
    }

    private IActorRef CreatePluginRequestHandlerActor(IActorRef fontStorageActor)
    {
        var props = _actionActorWrapper.CreateProps<PluginRequestHandler>(Context.System, fontStorageActor);
        return CreateActor(Context, props, "plugin-request-handler");
    }

    private IActorRef CreateFontRequestAccessHandlerActor(IGqlClient gqlClient)
    {
        var props = _actionActorWrapper.CreateProps<FontRequestAccessHandler>(Context.System, gqlClient);
        return CreateActor(Context, props, "font-request-access-handler");
    }

    private IActorRef CreateAuthRequestHandlerActor(IActorRef authManagerSupervisor)
    {
        var props = _actionActorWrapper.CreateProps<AuthRequestHandler>(Context.System, authManagerSupervisor);
        return CreateActor(Context, props, "auth-request-handler");
    }

    private IActorRef CreateDeviceInfoRequestHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<DeviceInfoRequestHandler>(Context.System);
        return CreateActor(Context, props, "device-info-request-handler");
    }

    private IActorRef CreateFontActivationRequestHandlerActor(IActorRef fontSyncSupervisor, IZeroMqClient zeroMqClient)
    {
        var props = _actionActorWrapper.CreateProps<FontActivationRequestHandler>(Context.System, fontSyncSupervisor, zeroMqClient);
        return CreateActor(Context, props, "font-activation-request-handler");
    }

    private IActorRef CreateFontsSyncStatusHandlerActor(IActorRef fontSyncSupervisor)
    {
        var props = _actionActorWrapper.CreateProps<FontsSyncStatusHandler>(Context.System, fontSyncSupervisor);
        return CreateActor(Context, props, "fonts-sync-status-handler");
    }

    private IActorRef CreateWorkspaceSwitchHandlerActor(IActorRef fontSyncSupervisor)
    {
        var props = _actionActorWrapper.CreateProps<WorkspaceSwitchHandler>(Context.System, fontSyncSupervisor);
        return CreateActor(Context, props, "workspace-switch-handler");
    }

    private IActorRef CreateOfflineStateHandlerActor(IActorRef offlineStateActor)
    {
        var props = _actionActorWrapper.CreateProps<OfflineStateRequestHandler>(Context.System, offlineStateActor);
        return CreateActor(Context, props, "offline-state-handler");
    }


    /// <summary>
    /// Called twice with different names, giving two independent instances that both talk to the
    /// system IO bridge supervisor.
    /// </summary>
    private IActorRef CreateSystemIOBridgeHandlerActor(IActorRef systemIOBridgeSupervisor, string actorName)
    {
        var props = _actionActorWrapper.CreateProps<SystemIOBridgeHandler>(Context.System, systemIOBridgeSupervisor);
        return CreateActor(Context, props, actorName);
    }

    private IActorRef CreateNextGenPreferencesHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<NextGenPreferencesHandler>(Context.System);
        return CreateActor(Context, props, "nextgen-preferences-handler");
    }

    private IActorRef CreatePlistChangeHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<PlistChangeHandler>(Context.System);
        return CreateActor(Context, props, "plist-change-handler");
    }

    /// <summary>
    /// The performance-budget query and the unused-font deactivation share one handler.
    /// </summary>
    private void HandleGetFontPerformanceBudgetRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqGetFontPerformanceBudgetRequest>(
            message,
            _deactivateUnusedFontsForBudgetHandler,
            _validator.ValidateAndParseGetFontPerformanceBudgetRequest,
            "FontPerformanceBudget");
    }

    private void HandleDeactivateUnusedFontsForBudgetRequest(ZeroMqMessageReceived message)
    {
        HandleRequest<ZeroMqDeactivateUnusedFontsForBudgetRequest>(
            message,
            _deactivateUnusedFontsForBudgetHandler,
            _validator.ValidateAndParseDeactivateUnusedFontsForBudgetRequest,
            "DeactivateUnusedFontsForBudget");
    }

    private IActorRef CreateDeactivateUnusedFontsForBudgetHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<DeactivateUnusedFontsForBudgetHandler>(Context.System);
        return CreateActor(Context, props, "deactivate-unused-fonts-for-budget-handler");
    }

    private IActorRef CreateFontCacheCleanupHandlerActor(IActorRef systemIOBridgeSupervisor)
    {
        var props = _actionActorWrapper.CreateProps<FontCacheCleanupHandler>(Context.System, systemIOBridgeSupervisor);
        return CreateActor(Context, props, "font-cache-cleanup-handler");
    }

    private IActorRef CreateFontCacheRestartHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<FontCacheRestartHandler>(Context.System);
        return CreateActor(Context, props, "font-cache-restart-handler");
    }

    /// <summary>
    /// Creates the fetchers as a worker pool from a fixed WorkerConfig rather than as a single
    /// child; the similar fonts handler receives this pool's reference.
    /// </summary>
    private IActorRef CreateSimilarFontsFetcherPoolActor(IActorDependencyResolver actorDependencyResolver, IGqlClient gqlClient)
    {
        var props = _actionActorWrapper.CreateProps<SimilarFontsFetcherActor>(Context.System, actorDependencyResolver, gqlClient);
        var workerConfig = new WorkerConfig(5, 3, 10);
        return CreateWorkerPoolActor(Context, props, "similar-fonts-fetcher-pool", workerConfig, false);
    }

    private IActorRef CreateSimilarFontsHandlerActor(IActorRef fetcherPool)
    {
        var props = _actionActorWrapper.CreateProps<SimilarFontsHandler>(Context.System, fetcherPool);
        return CreateActor(Context, props, "similar-fonts-handler");
    }

    private IActorRef CreateFontDiffHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<FontDiffHandler>(Context.System);
        return CreateActor(Context, props, "font-diff-handler");
    }

    private IActorRef CreateWriteDocumentProjectIdHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<WriteDocumentProjectIdHandler>(Context.System);
        return CreateActor(Context, props, "write-document-project-id-handler");
    }

    private IActorRef CreateGetVersionDetailsHandlerActor(IActorRef fontStorageActor)
    {
        var props = _actionActorWrapper.CreateProps<GetVersionDetailsHandler>(Context.System, fontStorageActor);
        return CreateActor(Context, props, "get-version-details-handler");
    }

    private IActorRef CreateAnalyticsContextSnapshotHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<AnalyticsContextSnapshotHandler>(Context.System);
        return CreateActor(Context, props, "analytics-context-snapshot-handler");
    }

    /// <summary>
    /// Uses the auth manager field directly instead of taking it as a parameter like most
    /// factories.
    /// </summary>
    private IActorRef CreateUpdaterContextRequestHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<UpdaterContextRequestHandler>(Context.System, _authManagerActorRef);
        return CreateActor(Context, props, "updater-context-request-handler");
    }

    private IActorRef CreateAppDeprecatedBlockedRequestHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<AppDeprecatedBlockedRequestHandler>(Context.System);
        return CreateActor(Context, props, "app-deprecated-blocked-request-handler");
    }

    private IActorRef CreateConflictResolutionHandlerActor(IActorRef fontSyncSupervisor)
    {
        var props = _actionActorWrapper.CreateProps<Quanero.ZeroMqRequestHandlers.Handlers.ConflictResolutionZeroMqHandler>(Context.System, fontSyncSupervisor);
        return CreateActor(Context, props, "conflict-resolution-handler");
    }
    
    private IActorRef CreateProxyCredentialsHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<Quanero.ZeroMqRequestHandlers.Handlers.ProxyCredentialsHandler>(Context.System);
        return CreateActor(Context, props, "proxy-credentials-handler");
    }

    private IActorRef CreateTrackAuditEventHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<Quanero.ZeroMqRequestHandlers.Handlers.TrackAuditEventActor>(Context.System);
        // The only handler created with the extra false argument to CreateActor.
        return CreateActor(Context, props, "track-audit-event-handler", false);
    }

    private IActorRef CreateProjectFontStatusHandlerActor(IActorRef fontSyncSupervisor)
    {
        // Receives both the GraphQL client and the font sync supervisor.
        var props = _actionActorWrapper.CreateProps<ProjectFontStatusHandler>(Context.System, _gqlClient, fontSyncSupervisor);
        return CreateActor(Context, props, "project-font-status-handler");
    }

    private IActorRef CreateInstalledFontsEventsHandlerActor(IActorRef installedFontsSupervisor)
    {
        var props = _actionActorWrapper.CreateProps<InstalledFontsEventsHandler>(Context.System, installedFontsSupervisor);
        return CreateActor(Context, props, "installed-fonts-events-handler");
    }

    private IActorRef CreatePanelConfigHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<PanelConfigRequestHandler>(Context.System);
        return CreateActor(Context, props, "panel-config-handler");
    }
    private IActorRef CreateBackgroundServiceStateHandlerActor()
    {
        // The background-services state actor is resolved here rather than in the constructor, so
        // the lookup runs each time this handler is created.
        var backgroundServiceStateSupervisor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.BackgroundServicesStateActor);
        var props = _actionActorWrapper.CreateProps<BackgroundServiceStateRequestHandler>(Context.System, backgroundServiceStateSupervisor);
        return CreateActor(Context, props, "background-service-state-handler");
    }

    /// <summary>
    /// Null references are skipped, so a destroy before any initialize, or a second destroy, stops
    /// nothing.
    /// </summary>
    private async Task StopHandlerActor(IActorRef? handler)
    {
        if (handler != null)
        {
            await StopActor(handler);
        }
    }

    /// <summary>
    /// Sends one event straight to a client through the ZeroMQ client. With eventName "E",
    /// correlation id "c1" and payload {success:false}, the body is
    /// {"eventType":"E","correlationId":"c1","payload":{"success":false}}. A null correlation id is
    /// written as null.
    /// </summary>
    private void SendResponse(string eventName, string recipientId, string? correlationId, object responseData)
    {
        var messageData = JsonSerializer.Serialize(new
        {
            eventType = eventName,
            correlationId = correlationId,
            payload = responseData
        });
        // The recipient is the id of the sender of the request; the resolver maps it to the client
        // id that the reply is sent to.
        var targetClientId = PluginTargetResolver.ResolveTarget(recipientId);

        // The send reports success as a boolean. On failure the response is not retried, and only
        // the client's last error is logged.
        if (_zeroMqClient.SendEvent(targetClientId, eventName, messageData, correlationId))
        {
            _logger.Info("Successfully sent response to {0} (from sender {1}), CorrelationId: {CorrelationId}", targetClientId, recipientId, correlationId ?? "N/A");
        }
        else
        {
            _logger.Warning("Failed to send response to {0} (from sender {1}): {2}, CorrelationId: {CorrelationId}", targetClientId, recipientId, _zeroMqClient.LastError, correlationId);
        }
    }
}
