/*
 * Builds the service's actor tree and then runs its startup sequence. The constructor creates the
 * supervisor and worker actors as children, registers most of them in the actor dependency
 * resolver under ActorRegistry keys so other actors can look them up, and wires the Init handler.
 * On Init, OnStart sets the application state to Initializing. It then starts the ZeroMQ router,
 * the helper service, the dealer client, the database and the main controller one after another,
 * awaiting each reply, and finally marks the state Initialized. A failure at any step, or the
 * termination of a critical child, stops the host application.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Quanero.Analytics.Actors.Actors;
using Quanero.Audit.Actors;
using Quanero.ConnectService.Actors.Messages;
using static Quanero.ConnectService.Actors.Messages.HelperServiceManagerMessages;
using static Quanero.ConnectService.Actors.Messages.ServiceMessages;
using Quanero.ConnectService.Configuration.Options;
using Quanero.ConnectService.Services;
using Quanero.ConnectService.Enums;
using Quanero.ConnectService.Abstract;
using Quanero.Database.Actors;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.OfflineMode;
using Quanero.Pubnub.Actors;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Actors.ExternalProcess;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.SignalActions.Actors;
using Quanero.ZeroMqDealer.Actors;
using ZeroMqMessages = Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqRouter.Actors;
using ZeroMqRouterMessages = Quanero.ZeroMqRouter.Contracts.ActorMessages.ZeroMqRouterMessages;
using System;
using System.Threading.Tasks;

namespace Quanero.ConnectService.Actors.Service;

public class InitActor : QuaneroSupervisorInitActor
{
    private readonly IActorRef _zeroMqRouterSupervisorRef;
    private readonly IActorRef _zeroMqDealerSupervisorRef;
    private readonly IActorRef _helperServiceClientManagerRef;
    private readonly IActorRef _dbSupervisorRef;
    private readonly IActorRef _mainControllerRef;
    private readonly ZeroMqConfigOptions _zeroMqConfig;
    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly NextGenPreferencesInitializer _nextGenPreferencesInitializer;
    private readonly IConnectBSContextProvider _contextProvider;
    /// <summary>
    /// Only the MainController step uses this fixed ten-second limit. The router and dealer
    /// timeouts come from ZeroMqConfigOptions, and the helper service and database asks pass no
    /// timeout at all.
    /// </summary>
    private readonly TimeSpan _mainControllerInitTimeout = TimeSpan.FromSeconds(10);

    public InitActor(
        IHostApplicationLifetime appLifeTime,
        IOptions<ZeroMqConfigOptions> zeroMqOptions,
        IActionActorWrapper actionActorWrapper,
        IActorDependencyResolver actorDependencyResolver,
        NextGenPreferencesInitializer nextGenPreferencesInitializer,
        IConnectBSContextProvider contextProvider) : base(appLifeTime, actionActorWrapper)
    {
        // Value is read once here and kept in a field, so OnStart uses the settings as they were
        // when the actor was constructed.
        _zeroMqConfig = zeroMqOptions.Value;
        _actionActorWrapper = actionActorWrapper;
        _nextGenPreferencesInitializer = nextGenPreferencesInitializer;
        _contextProvider = contextProvider;

        _zeroMqRouterSupervisorRef = CreateActor(Context, ZeroMqRouterSupervisorActor.GetProps(Context.System),
            "ZeroMqRouterSupervisor");
        // Registering under an ActorRegistry key lets other actors fetch this ref through
        // GetRequiredServiceActor on the same resolver instead of holding it directly.
        actorDependencyResolver.AddActor(ActorRegistry.ZeroMqRouterSupervisor, _zeroMqRouterSupervisorRef);

        _zeroMqDealerSupervisorRef = CreateActor(Context, ZeroMqDealerSupervisorActor.GetProps(Context.System),
            "ZeroMqDealerSupervisor");
        actorDependencyResolver.AddActor(ActorRegistry.ZeroMqDealerSupervisor, _zeroMqDealerSupervisorRef);

        // since helper service is Process Supervisor
        var externalProcessSupervisorProps = actionActorWrapper.CreateProps<ExternalProcessSupervisor>(Context.System);
        // This supervisor must exist before the HelperServiceManager props are built, because its
        // ref is passed into those props.
        var externalProcessSupervisorRef = CreateActor(Context, externalProcessSupervisorProps,
            nameof(ExternalProcessSupervisor));
        actorDependencyResolver.AddActor(ActorRegistry.ExternalProcessSupervisor, externalProcessSupervisorRef);
        // Create HelperServiceClientManager Supervisor
        var helperServiceClientManagerProps =
            actionActorWrapper.CreateProps<HelperServiceManager>(Context.System, externalProcessSupervisorRef);
        // The manager is kept only in a field and is not registered with the resolver, so OnStart
        // is the only shown code that reaches it.
        _helperServiceClientManagerRef = CreateActor(Context, helperServiceClientManagerProps, "HelperServiceManager");

        var dbMainSupervisor = actionActorWrapper.CreateProps<DbSupervisorActor>(Context.System);
        _dbSupervisorRef = CreateActor(Context, dbMainSupervisor, "DbSupervisorActor");
        actorDependencyResolver.AddActor(ActorRegistry.DbSupervisorActor, _dbSupervisorRef);
        // Sent with Tell during construction, so no reply is awaited here. Step 4 of OnStart later
        // sends InitializeDb for the same DbId with Ask and waits for InitializeDbResponse.
        _dbSupervisorRef.Tell(new InitializeDb(DbId.UnifiedDb, null));

        var analyticsSupervisorProps = actionActorWrapper.CreateProps<AnalyticsSupervisorActor>(Context.System);
        var analyticsSupervisorRef = CreateActor(Context, analyticsSupervisorProps, "AnalyticsSupervisor", false);
        actorDependencyResolver.AddActor(ActorRegistry.AnalyticsSupervisor, analyticsSupervisorRef);

        var auditEventSupervisor = actionActorWrapper.CreateProps<AuditSupervisorActor>(Context.System);
        var auditEventSupervisorRef = CreateActor(Context, auditEventSupervisor, "AuditEventSupervisorActor", false);
        actorDependencyResolver.AddActor(ActorRegistry.AuditEventActor, auditEventSupervisorRef);

        var offlineModeProps = actionActorWrapper.CreateProps<OfflineStateActor>(Context.System);
        var offlineModeRef = CreateActor(Context, offlineModeProps, "OfflineStateActor", false);
        actorDependencyResolver.AddActor(ActorRegistry.OfflineSupervisor, offlineModeRef);

        // Initialize PubNub supervisor
        var pubnubProps = actionActorWrapper.CreateProps<PubnubSupervisorActor>(Context.System);
        var pubnubRef = CreateActor(Context, pubnubProps, "PubnubActor", false);
        actorDependencyResolver.AddActor(ActorRegistry.PubnubSupervisor, pubnubRef);

        // Signal action handling
        var signalActionProps = actionActorWrapper.CreateProps<SignalActionHandlerActor>(Context.System);
        // The ref is discarded: it is neither stored nor registered, so the actor is reachable
        // only as a child of this one.
        CreateActor(Context, signalActionProps, "SignalActionHandlerActor", false);

        // MainController receives the dealer supervisor ref through its props, so the dealer
        // supervisor has to be created above this line.
        _mainControllerRef = CreateActor(Context, MainController.GetProps(Context.System, _zeroMqDealerSupervisorRef),
            "MainController");

        // Create Background Service State Actor
        var backgroundServiceStateProps = actionActorWrapper.CreateProps<BackgroundServiceStateActor>(Context.System);
        var backgroundServiceStateRef = CreateActor(Context, backgroundServiceStateProps, "BackgroundServiceStateActor", false);
        actorDependencyResolver.AddActor(ActorRegistry.BackgroundServiceStateActor, backgroundServiceStateRef);

        var systemMonitorProps = actionActorWrapper.CreateProps<ActorSystemMonitor>(Context.System);
        CreateActor(Context, systemMonitorProps, "ActorSystemMonitor", false);

        // Register the message handler
        ReceiveAsync<Init>(OnStart);
        Logger.Info("InitActor created successfully");
    }

    private async Task OnStart(Init e)
    {
        try
        {
            // Set Application state to Initializing
            Logger.Info("Setting Application State To Initializing");
            // If any later step throws, the state stays Initializing, because Initialized is set
            // only after the last step succeeds.
            _contextProvider.SetApplicationState(ApplicationState.Initializing);


            var socketPath = _zeroMqConfig.SocketPath;
            var clientId = _zeroMqConfig.ClientId;
            // The config value is in seconds. For example, a setting of 30 gives a 30-second Ask,
            // and a router that takes longer raises a timeout that the catch below handles.
            var routerStartupTimeOut = TimeSpan.FromSeconds(
                _zeroMqConfig.RouterStartupTimeOutInSeconds);

            var clientStartupTimeout = TimeSpan.FromSeconds(
                _zeroMqConfig.ClientStartupTimeOutInSeconds);

            // Validate required dependencies
            if (string.IsNullOrWhiteSpace(socketPath) || string.IsNullOrWhiteSpace(clientId))
                throw new InvalidOperationException("ZeroMQ SocketPath or clientId is not configured");

            // Step 1: Start ZeroMQ Router
            Logger.Info("Step 1: Starting ZeroMQ Router");
            // The router is started first, and both the helper service and the dealer client below
            // are given the same socketPath.
            await _zeroMqRouterSupervisorRef.Ask<ZeroMqRouterMessages.RouterStarted>(
                new ZeroMqRouterMessages.StartRouter(socketPath),
                routerStartupTimeOut);


            // Step 2: Start HelperService as subprocess
            Logger.Info("Step 2: Starting HelperService");
            // The reply carries its own Success flag, so a completed Ask can still report failure.
            // That case is turned into an exception so it takes the same shutdown path.
            var helperServiceResult = await _helperServiceClientManagerRef.Ask<InitHelperServiceResponse>(
                new InitHelperService(socketPath));

            if (!helperServiceResult.Success)
                throw new InvalidOperationException($"HelperService failed to start: {helperServiceResult.ErrorMessage}");


            // Step 3: Start Dealer Client and attempt connection
            Logger.Info("Step 3: Starting ZeroMQ Dealer Client");
            // The dealer identifies itself with clientId on the socketPath the router was started
            // with in step 1.
            await _zeroMqDealerSupervisorRef.Ask<ZeroMqMessages.ClientStarted>(
                new ZeroMqMessages.StartClient(socketPath, clientId),
                clientStartupTimeout);


            // Step 3.5: Create ProxyAuthZeroMqHandler actor
            Logger.Info("Step 3.5: Creating ProxyAuthZeroMqHandler actor");
            var proxyAuthZeroMqHandlerProps =
                _actionActorWrapper.CreateProps<ProxyAuthZeroMqHandler>(Context.System);
            // This handler is created here rather than in the constructor, so it exists only after
            // the dealer client has reported that it started.
            CreateActor(Context, proxyAuthZeroMqHandlerProps, "ProxyAuthZeroMqHandler", false);
            // Step 4: Initialize database
            Logger.Info("Step 4: Initializing Unified Db");
            await _dbSupervisorRef.Ask<InitializeDbResponse>(new InitializeDb(DbId.UnifiedDb));



            Logger.Info("Step 4: Initializing MainController");
            // If MainController does not reply within ten seconds, the Ask throws and
            // initialization is abandoned through the catch below.
            await _mainControllerRef.Ask<InitMainControllerResponse>(new InitMainController(),
                _mainControllerInitTimeout);

            // Pre-seed next-gen user preferences
            Logger.Info("Step 5: Initializing NextGen user preferences");
            // This call is synchronous, so it runs on the actor's thread before the state is set
            // to Initialized.
            _nextGenPreferencesInitializer.EnsureDefaults();

            _contextProvider.SetApplicationState(ApplicationState.Initialized);
        }
        catch (Exception ex)
        {
            // This catch covers missing configuration, ask timeouts and failure replies alike.
            // Each one is logged and the host is stopped, with no retry.
            Logger.Error(ex, "Failed to initialize Quanero.ConnectService");
            StopApplication();
        }
    }

    protected override void HandleCriticalActorTermination(IActorRef actorRef)
    {
        // This override stops the whole application on any critical child termination, whether or
        // not OnStart has finished.
        Logger.Error("Critical actor terminated in InitActor: {0} - stopping application", actorRef.Path);
        StopApplication();
    }

    /// <summary>
    /// Props come from the DI resolver, so the constructor parameters are injected from the host's
    /// service container.
    /// </summary>
    public static Props GetProps(ActorSystem system) => DependencyResolver.For(system).Props<InitActor>();
}
