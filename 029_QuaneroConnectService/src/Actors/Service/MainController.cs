using Akka.Actor;
using Akka.DependencyInjection;
using Microsoft.Extensions.Options;
using Quanero.AuthManager.Actors;
using Quanero.FontBudgetManagement.Core.Actors;
using Quanero.FontStorage.Actors;
using Quanero.HelperServiceBridge.Actors;
using Quanero.InstalledFonts.Actors;
using Quanero.IWorkIntegration.Actors;
using Quanero.NotificationService.Actors;
using Quanero.NotificationService.Contracts.Configuration;
using Quanero.OfflineMode;
using Quanero.PluginManagement.Actors;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Actors;
using Quanero.SystemIOBridge.Actors;
using Quanero.ZeroMqRequestHandlers;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using static Quanero.ConnectService.Actors.Messages.ServiceMessages;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;

namespace Quanero.ConnectService.Actors.Service;

/// <summary>
/// Creates the feature roots of the service and registers each with the resolver under its
/// ActorRegistry key, in the order their constructors look one another up. InitMainController then
/// starts the login controller and the ZeroMQ request handlers and answers InitMainControllerResponse.
/// </summary>
public class MainController : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef _helperServiceBridgeRef;
    private readonly IActorRef _loginControllerRef;
    private readonly IActorRef _zeroMqRequestCoordinatorRef;
    /// <summary>
    /// Applies to each of the three Asks in OnInitMainController, so a full init can wait up to 24
    /// seconds before answering.
    /// </summary>
    private readonly TimeSpan _initTimeout = TimeSpan.FromSeconds(8);

    public MainController(
        IActionActorWrapper actionActorWrapper,
        IActorDependencyResolver actorDependencyResolver,
        IOptions<NotificationServiceConfig> notificationServiceConfig,
        IActorRef zeroMqDealerSupervisorRef) : base(actionActorWrapper)
    {
        // Notification service first: the installed-fonts trackers and the plug-in monitors look
        // it up when they are created.
        var notificationPubSubRef = CreateActor(Context,
            actionActorWrapper.CreateProps<PubSubActor>(Context.System), "NotificationPubSubActor");
        // ExternalProcessSupervisor is read from the resolver here, so it has to be registered
        // before MainController is built.
        var notificationServiceRef = CreateActor(Context,
            actionActorWrapper.CreateProps<NotificationServiceSupervisor>(Context.System,
                notificationServiceConfig.Value,
                actorDependencyResolver.GetRequiredActor(ActorRegistry.ExternalProcessSupervisor),
                notificationPubSubRef),
            nameof(NotificationServiceSupervisor), false);
        actorDependencyResolver.AddActor(ActorRegistry.NotificationServiceSupervisor, notificationServiceRef);

        // Bridge to the privileged helper process, over the service's own dealer.
        var helperServiceBridgeRef = _helperServiceBridgeRef = CreateActor(Context,
            actionActorWrapper.CreateProps<HelperServiceBridgeSupervisorActor>(Context.System, zeroMqDealerSupervisorRef),
            nameof(HelperServiceBridgeSupervisorActor));
        actorDependencyResolver.AddActor(ActorRegistry.HelperServiceBridgeActor, helperServiceBridgeRef);

        var authManagerRef = CreateActor(Context,
            actionActorWrapper.CreateProps<AuthManagerSupervisor>(Context.System), nameof(AuthManagerSupervisor));
        actorDependencyResolver.AddActor(ActorRegistry.AuthManagerActor, authManagerRef);

        var systemIOBridgeRef = CreateActor(Context,
            actionActorWrapper.CreateProps<SystemIOBridgeSupervisor>(Context.System), nameof(SystemIOBridgeSupervisor));
        actorDependencyResolver.AddActor(ActorRegistry.SystemIOBridgeSupervisor, systemIOBridgeRef);

        // Font vault: storage, metadata and per-user caches behind one ref.
        var fontVaultRef = CreateActor(Context,
            actionActorWrapper.CreateProps<FontVaultSupervisor>(Context.System), nameof(FontVaultSupervisor));
        actorDependencyResolver.AddActor(ActorRegistry.FontVaultActor, fontVaultRef);
        // One actor answers three registry keys; a lookup by any of them reaches the same
        // FontVaultSupervisor.
        actorDependencyResolver.AddActor(ActorRegistry.FontStorageActor, fontVaultRef);
        actorDependencyResolver.AddActor(ActorRegistry.FetchFontMetadataActor, fontVaultRef);

        // Font downloads (both lanes) and their status pub/sub.
        var fontDownloadRef = CreateActor(Context,
            actionActorWrapper.CreateProps<FontDownloadActor>(Context.System), nameof(FontDownloadActor));
        actorDependencyResolver.AddActor(ActorRegistry.FontDownloadActor, fontDownloadRef);

        var installedFontsRef = CreateActor(Context,
            actionActorWrapper.CreateProps<InstalledFontsSupervisor>(Context.System), nameof(InstalledFontsSupervisor));
        actorDependencyResolver.AddActor(ActorRegistry.InstalledFontsSupervisor, installedFontsRef);

        var fontSyncRef = CreateActor(Context,
            actionActorWrapper.CreateProps<FontSyncSupervisor>(Context.System), nameof(FontSyncSupervisor));
        actorDependencyResolver.AddActor(ActorRegistry.FontSyncSupervisor, fontSyncRef);

        // Takes the bridge and sync refs directly, so both have to be created above this point.
        var pluginManagementRef = CreateActor(Context,
            actionActorWrapper.CreateProps<PluginManagementSupervisorActor>(Context.System, helperServiceBridgeRef, fontSyncRef),
            nameof(PluginManagementSupervisorActor));
        actorDependencyResolver.AddActor(ActorRegistry.PluginManagementSupervisor, pluginManagementRef);

        var iWorkDocumentMonitorRef = CreateActor(Context,
            actionActorWrapper.CreateProps<IWorkDocumentMonitorActor>(Context.System), nameof(IWorkDocumentMonitorActor), false);
        actorDependencyResolver.AddActor(ActorRegistry.IWorkDocumentMonitor, iWorkDocumentMonitorRef);

        // Takes installedFontsRef directly, so it has to come after InstalledFontsSupervisor.
        var fontBudgetRef = CreateActor(Context,
            actionActorWrapper.CreateProps<FontBudgetManagementActor>(Context.System, installedFontsRef),
            nameof(FontBudgetManagementActor), false);
        actorDependencyResolver.AddActor(ActorRegistry.FontBudgetManagementActor, fontBudgetRef);

        // Its ref is neither kept nor registered, so no other actor can look it up by registry
        // key.
        CreateActor(Context, actionActorWrapper.CreateProps<OfflineFontDeactivationActor>(Context.System),
            nameof(OfflineFontDeactivationActor), false);

        // The login controller and the coordinator look up every root above when they are created.
        _loginControllerRef = CreateActor(Context,
            actionActorWrapper.CreateProps<LoginController>(Context.System), nameof(LoginController));
        // Neither ref is registered with the resolver; both are kept only so OnInitMainController
        // can initialise them.
        _zeroMqRequestCoordinatorRef = CreateActor(Context,
            actionActorWrapper.CreateProps<ZeroMqRequestCoordinator>(Context.System), nameof(ZeroMqRequestCoordinator));

        ReceiveAsync<InitMainController>(OnInitMainController);
    }

    private async Task OnInitMainController(InitMainController msg)
    {
        // Kept in a local so every reply, including the one from the catch, goes to the actor that
        // sent InitMainController.
        var sender = Sender;
        try
        {
            // The bridge holds every request until it is initialised, so it goes first.
            Logger.Info("MainController: initializing HelperService bridge");
            // An Ask that gets no answer within _initTimeout throws, and the catch then answers
            // failure with that exception's message.
            var bridgeResponse = await _helperServiceBridgeRef.Ask<InitHelperServiceBridgeSupervisorResponse>(
                new InitHelperServiceBridgeSupervisorMessage(), _initTimeout);
            // The first failing step ends the init: later steps never start, and the reply carries
            // that step's error text.
            if (!bridgeResponse.Success)
            {
                sender.Tell(new InitMainControllerResponse(false, bridgeResponse.ErrorMessage));
                return;
            }

            Logger.Info("MainController: initializing LoginController");
            // Reached only after the bridge reported success.
            var loginResponse = await _loginControllerRef.Ask<InitLoginControllerResponse>(new InitLoginController(), _initTimeout);
            if (!loginResponse.Success)
            {
                sender.Tell(new InitMainControllerResponse(false, loginResponse.ErrorMessage));
                return;
            }

            Logger.Info("MainController: initializing ZeroMQ request handlers");
            var handlersResponse = await _zeroMqRequestCoordinatorRef.Ask<InitializeZeroMqHandlersResponse>(
                new InitializeZeroMqHandlers(), _initTimeout);
            // This response carries an exception rather than a Success flag; a null exception
            // means the handlers started.
            if (handlersResponse.InitializationException is not null)
            {
                sender.Tell(new InitMainControllerResponse(false, handlersResponse.InitializationException.Message));
                return;
            }

            Logger.Info("MainController initialized");
            // Sent only when all three steps succeeded in order.
            sender.Tell(new InitMainControllerResponse(true));
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "MainController failed to initialize");
            sender.Tell(new InitMainControllerResponse(false, ex.Message));
        }
    }

    /// <summary>
    /// Built through the Akka DI resolver; the dealer supervisor ref is the one argument passed in.
    /// </summary>
    public static Props GetProps(ActorSystem system, IActorRef zeroMqDealerSupervisorRef) =>
        DependencyResolver.For(system).Props<MainController>(zeroMqDealerSupervisorRef);
}
