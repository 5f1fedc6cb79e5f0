/*
 * Coordinates the app's login, logout, sync and font modules as a supervisor that builds its child
 * actors in the constructor and tracks the user's session in the string field currentLoginStatus.
 * A client request from the IPC side passes a status check and is then forwarded to the sync,
 * login, plugin or installed-fonts actor. Replies from those actors are serialised and sent back
 * through ipcClientActor under a fixed type name. Login and logout actors report their state
 * through UpdateCurrentLoginStateAsync, which moves the status between values such as
 * AUTHENTICATED, UNAUTHENTICATING and UNAUTHENTICATED. On logout the controller stops sync,
 * deactivates and cleans up fonts, clears user data and then creates a new login actor.
 * InitMainController starts the modules in a fixed order and replies to its sender before the
 * plugin module is created.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Actor.Message.Interface.Fsm;
using Quanero.AppHelperProcess;
using Quanero.Download.Actor.Messages.Response;
using Quanero.FileDelete.Actor;
using Quanero.InstalledFontsInfo;
using Quanero.IpcClient.Interface;
using quanero.IpcClientActor;
using Quanero.LogIn;
using Quanero.LogIn.Data;
using Quanero.LogIn.Messages.Request;
using Quanero.Logout;
using Quanero.Logout.Messages.Request;
using Quanero.NetworkStatus.Actor.Modal;
using Quanero.Plugin;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.AppHelperService;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.MainController;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.InstalledFontsInfo;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Quanero.Sharable.Common.Constants;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.DataModal.AppHelperSerivce;
using Quanero.Sharable.Common.DataModal.Configurations.Application;
using Quanero.Sharable.Common.DataModal.Sync;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Helper;
using Quanero.Sharable.Common.Helper.Mapper;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.IpcMessage.Request.FontIO;
using Quanero.Sharable.Common.Message;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Commmon.Interface;
using Quanero.Sharable.WrapperInterfaces;
using Quanero.Sync;
using Quanero.Sync.Messages.Request;
using Quanero.Sync.Messages.Response;
using ObleZo.HLS.Abstract;
using ObleZo.HLS.Actors.Messages.Service.Request;
using ObleZo.HLS.Actors.Messages.Service.Response;
using ObleZo.HLS.Helper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quanero.Sharable.Common.Abstract;
using Quanero.Client.Messages.Response;
using Quanero.Logout.State;
using Quanero.Client.Messages.Request;
using System.Net.Http;

namespace ObleZo.HLS.Actors.Service
{
    public partial class MainController : QuaneroSupervisorReceiveActor
    {
        /// <summary>
        /// Resolves MainController through the dependency resolver, which supplies the twelve
        /// service parameters; the ten actor refs are passed as explicit arguments. They all share
        /// the IActorRef type, so keep them in the same order as the constructor's IActorRef
        /// parameters or each ref lands in the wrong field.
        /// </summary>
        public static Props GetProps(
            ActorSystem actorSystem, 
            IActorRef ipcClientActor, 
            IActorRef dbActor, 
            IActorRef pubnubActor,
            IActorRef restClientActor, 
            IActorRef graphQlSupervisorActor, 
            IActorRef downloadSupervisor, 
            IActorRef fontIOIpcClientActorRef, 
            IActorRef grpcServerActorRef, 
            IActorRef analyticsSupervisorActorRef,
            IActorRef networkStatusSupervisorActorRef) =>
        DependencyResolver.For(actorSystem).Props<MainController>(
                ipcClientActor, 
                dbActor, 
                pubnubActor,
                restClientActor, 
                graphQlSupervisorActor, 
                downloadSupervisor, 
                fontIOIpcClientActorRef, 
                grpcServerActorRef, 
                analyticsSupervisorActorRef,
                networkStatusSupervisorActorRef);


        private readonly ILoggingAdapter logger = Akka.Event.Logging.GetLogger(Context);

        /// <summary>
        /// Kept as a field so a fresh login actor can be built from the same Props after every
        /// logout or refresh, without rebuilding its arguments.
        /// </summary>
        private readonly Props loginActorProps;
        
        private readonly Props logoutActorProps;
        
        private readonly Props pluginActionActorSupervisorProps;

        /// <summary>
        /// Set by InitialiseLoginActor and reset to null in HandleNonCriticalActorTermination; a
        /// non-null value blocks creation of a second login actor.
        /// </summary>
        private IActorRef loginActor;

        /// <summary>
        /// Non-null from StartLogoutProcess until the actor terminates; while set, a further logout
        /// start is refused.
        /// </summary>
        private IActorRef logoutActor;

        private readonly IActorRef logoutCleanupFontsActorRef;
        
        private readonly IActorRef fileDeleteActorRef;

        private readonly IActorRef syncActorRef;

        private readonly IActorRef installedFontsInfoActorRef;

        /// <summary>
        /// Created once at the end of HandleInit and never cleared here, so
        /// InitialisePluginActionActor runs its body a single time.
        /// </summary>
        private IActorRef pluginActionActorSupervisor;
        
        private readonly IActorRef uiStateSupervisor;
        
        private readonly IActorRef healthSupervisor;
        
        private readonly IActorRef thinClientCliActorRef;
        
        private readonly IBuildInfo buildInfo;

        /// <summary>
        /// Gatekeeper for every request handler: font, logout and session-expiry requests need
        /// "AUTHENTICATED", login needs "UNAUTHENTICATED". StartLogoutProcess sets
        /// "UNAUTHENTICATING", and other values come from AuthenticationStateHelper.
        /// </summary>
        private string currentLoginStatus = "INITILIAZING";

        /// <summary>
        /// The payload sent with every LoginStatusResponse; it is updated together with
        /// currentLoginStatus so the client always receives data matching the latest status.
        /// </summary>
        private string currentLoginStateData = "";

        /// <summary>
        /// Filled when the login actor reports AUTHENTICATED and cleared in LogoutCleanUp;
        /// HandleLogoutFailure relies on it still holding the user to rebuild the authenticated
        /// state.
        /// </summary>
        private UserDetail userDetailData = null;

        private readonly IUserInfo userInfo;

        private readonly IActorRef ipcClientActor;

        private readonly IActorRef restClientActor;

        private readonly IActorRef downloadSupervisorActor;

        private readonly IActorRef graphQlSupervisorActor;

        private readonly IActorRef dbActor;
        
        private readonly IActorRef pubnubActor;

        private readonly IActorRef fontIOIpcClientActorRef;
        
        private readonly IActorRef grpcServerActorRef;

        private readonly IActorRef analyticsSupervisorActorRef;
        
        private readonly IActorRef networkStatusSupervisorActorRef;

        private readonly IActorRef appHelperManagerActorRef;
        
        private readonly IActorRef foregroundAppNotificationReceiverActorRef;

        private readonly IHLSPathHelper hlsPathHelper;

        /// <summary>
        /// Set only in PreRestart, so PostStop on a restarting instance can skip the unsubscribe it
        /// does on a real shutdown.
        /// </summary>
        bool isRestarting = false;

        private readonly string uniqueId;

        private readonly ApplicationConfigOptions applicationConfigOptions;

        private readonly IApplicationComponentProvider applicationComponentProvider;
        
        private readonly IActionActorWrapper actionActorWrapper;
        
        private readonly IQuaneroProcessHelper processHelper;

        private readonly IPerformanceLogHelper performanceLogHelper;
        
        private readonly ISystemInfo systemInfo;
        
        private readonly IUserInstallationIdProvider userInstallationIdProvider;

        /// <summary>
        /// Builds the child actors in dependency order: the app helper before the receiver actor,
        /// installed-fonts info before sync, and file IO before logout cleanup, because each later
        /// Props takes the earlier ref as an argument.
        /// </summary>
        public MainController(
            IActionActorWrapper actionActorWrapper,
            IPerformanceLogHelper performanceLogHelper,
            ISystemInfo systemInfo,
            IUserInfo userInfo,
            IMFEPClient mfepClient,
            IUserInstallationIdProvider userInstallationIdProvider,
            IAppConfigManager hlsConfigManager,
            IApplicationComponentProvider applicationComponentProvider,
            IQuaneroProcessHelper processHelper,
            IHLSPathHelper hlsPathHelper,
            IBuildInfo buildInfo,
            IIpcClientFactory ipcClientFactory,
            IActorRef ipcClientActor, 
            IActorRef dbActor,
            IActorRef pubnubActor,
            IActorRef restClientActor, 
            IActorRef graphQlSupervisorActor, 
            IActorRef downloadSupervisorActor, 
            IActorRef fontIOIpcClientActorRef, 
            IActorRef grpcServerActorRef,
            IActorRef analyticsSupervisorActorRef,
            IActorRef networkStatusSupervisorActorRef)
        {
            this.systemInfo = systemInfo;
            this.ipcClientActor = ipcClientActor;
            this.userInfo = userInfo;
            this.restClientActor = restClientActor;
            this.downloadSupervisorActor = downloadSupervisorActor;
            this.graphQlSupervisorActor = graphQlSupervisorActor;
            this.dbActor = dbActor;
            this.pubnubActor = pubnubActor;
            this.hlsPathHelper = hlsPathHelper;
            this.actionActorWrapper = actionActorWrapper;
            // Read once here; HandleUserSessionExpired compares request URLs against its BaseUrl.
            this.applicationConfigOptions = hlsConfigManager.GetApplicationConfigOptions();
            this.applicationComponentProvider = applicationComponentProvider;
            this.processHelper = processHelper;
            this.fontIOIpcClientActorRef = fontIOIpcClientActorRef;
            this.grpcServerActorRef = grpcServerActorRef;
            this.analyticsSupervisorActorRef = analyticsSupervisorActorRef;
            this.networkStatusSupervisorActorRef = networkStatusSupervisorActorRef;
            this.userInstallationIdProvider = userInstallationIdProvider;
            this.buildInfo = buildInfo;
            this.performanceLogHelper = performanceLogHelper;
            // Must be assigned before the login and logout Props below, which both take it as an
            // argument.
            uniqueId = userInstallationIdProvider.UserInstallationId;
            
            // Login Actor Props for reuse Between App Refresh
            loginActorProps = Login.GetProps(Context.System, this.restClientActor, this.pubnubActor, this.dbActor, uniqueId);
            
            // Logout Actor Props for reuse Between App Refresh
            logoutActorProps = Logout.GetProps(Context.System, restClientActor, dbActor, uniqueId);
            
            // Plugin Action Actor Props
            pluginActionActorSupervisorProps = PluginActorSupervisor.GetProps(Context.System, mfepClient, ipcClientActor);

            // App Helper Desktop Actor Process Init 
            var helperProps = AppHelperProcessManager.GetProps(Context.System);
            this.appHelperManagerActorRef = this.actionActorWrapper.CreateActor(Context, helperProps, "AppHelperProcessManager");
            // The app helper, installed-fonts, sync and receiver actors go through
            // WatchCriticalActor, while login, logout and plugin actors are only watched with
            // Context.Watch; only login and logout refs are cleared by
            // HandleNonCriticalActorTermination.
            WatchCriticalActor(appHelperManagerActorRef);
            
            
            // Initilize Install Font Info actor
            var fontsInfoProps = InstalledFontsInfoSupervisorActor.GetProps(Context.System,this.fontIOIpcClientActorRef, dbActor, grpcServerActorRef);
            installedFontsInfoActorRef = this.actionActorWrapper.CreateActor(Context, fontsInfoProps, "InstalledFontsInfoSupervisorActor");
            WatchCriticalActor(installedFontsInfoActorRef);
            
            // Sync Module Init
            var syncProps = SyncSupervisorActor.GetProps(
                    Context.System, 
                    this.graphQlSupervisorActor,
                    this.dbActor,
                    this.pubnubActor,
                    this.downloadSupervisorActor,
                    this.fontIOIpcClientActorRef,
                    this.grpcServerActorRef,
                    this.analyticsSupervisorActorRef,
                    this.installedFontsInfoActorRef,
                    hlsPathHelper.ApplicationDataPath);

            // Created after installedFontsInfoActorRef because its Props take that ref; swapping
            // these two blocks would hand the sync module a null ref.
            this.syncActorRef = this.actionActorWrapper.CreateActor(Context, syncProps, "syncModuleActor");
            WatchCriticalActor(syncActorRef);

            var foregroundTriggerNotificationReceiverActorProps  =
                ReceiverActor.GetProps(Context.System, this.ipcClientActor, this.appHelperManagerActorRef);
            // Needs appHelperManagerActorRef, so it is created only after the app helper actor
            // exists.
            foregroundAppNotificationReceiverActorRef =  this.actionActorWrapper.CreateActor(Context, foregroundTriggerNotificationReceiverActorProps, "receiverActor");
            WatchCriticalActor(foregroundAppNotificationReceiverActorRef);
            
            
            // The UI state and health supervisors are created with plain CreateActor and are not
            // watched here.
            var uiStateSupervisorProps = UIStateSupervisor.GetProps(Context.System, this.ipcClientActor);
            this.uiStateSupervisor = actionActorWrapper.CreateActor(Context, uiStateSupervisorProps, "UIStateSupervisor");
            
            var healthSupervisorProps = HealthSupervisor.GetProps(Context.System, this.pubnubActor, this.ipcClientActor);
            this.healthSupervisor = actionActorWrapper.CreateActor(Context, healthSupervisorProps, "HealthSupervisor");
            
            // The thin client's command line listens on a socket of its own (ThinClientCli).
            var thinClientCliProps = IpcClientSupervisor.GetProps(Context.System, ipcClientFactory.CreateThinClientCliClient());
            this.thinClientCliActorRef = actionActorWrapper.CreateActor(Context, thinClientCliProps, "ThinClientCliIpcClientSupervisor");
            
            // The app helper service is started at construction, before any InitMainController
            // message arrives.
            appHelperManagerActorRef.Tell(new StartAppHelperService());
            
            networkStatusSupervisorActorRef.Tell(new SubscribeMessage(String.Empty, Self));

            var fileDeleteActorProps = FileIOSupervisor.GetProps(Context.System);
            // FileIOSupervisor must exist first, since LogoutCleanupActor takes its ref as a
            // constructor argument.
            this.fileDeleteActorRef = this.actionActorWrapper.CreateActor(Context, fileDeleteActorProps, "FileIOSupervisor");

            var logoutCleanupFontsActorProps = LogoutCleanupActor.GetProps(Context.System, this.dbActor, fileDeleteActorRef);
            this.logoutCleanupFontsActorRef =  this.actionActorWrapper.CreateActor(Context, logoutCleanupFontsActorProps, "LogoutCleanupFontsActor");
            // Called last, after every readonly child ref has been assigned.
            HandleMessages();
        }

        /// <summary>
        /// Clearing the ref here lets InitialiseLoginActor and StartLogoutProcess pass their
        /// "already initialized" guards again; any other watched actor is left untouched.
        /// </summary>
        protected override void HandleNonCriticalActorTermination(IActorRef actorRef)
        {
            if (actorRef == loginActor)
                loginActor = null;
            else if (actorRef == logoutActor)
                logoutActor = null;
        }

        protected override void PostStop()
        {
            // On a restart the unsubscribe is skipped; on a real stop the app helper is told to
            // stop sending font-change notifications to this dead actor.
            if (!isRestarting)
            {
                logger.Info("[PostStop] MainController shutting down");
                appHelperManagerActorRef.Tell(
                    new UnSubscribeMessage(AppHelperServiceMessgeType.CTFONTMANAGER_FONT_CHANGED_NOTIFICATION, Self));
            }
            
            base.PostStop();
        }

        protected override void PreRestart(Exception reason, object message)
        {
            // Marks this instance so the PostStop that follows during the restart keeps the app
            // helper subscription.
            isRestarting = true;
            
            base.PreRestart(reason, message);
        }


        /// <summary>
        /// Called when the logout actor reports ErrorStateLogout. It undoes what StartLogoutProcess
        /// did: status goes back to AUTHENTICATED with data rebuilt from the still-held
        /// userDetailData, and PostLoginWork re-subscribes to font changes and restarts sync, which
        /// PreLogoutWork had stopped.
        /// </summary>
        private void HandleLogoutFailure()
        {
            currentLoginStatus = "AUTHENTICATED";
            currentLoginStateData = AuthenticationStateHelper.GetLoginStatusData(userDetailData);
            PostLoginWork();
            var time = DateTime.Now;
            performanceLogHelper.LogMessage($"PerformanceLogoutEnd>{time}>Failure");
        }

        /// <summary>
        /// Shared by a successful login and a failed logout: subscribes to font-change
        /// notifications, starts sync, then tells the client the current status.
        /// </summary>
        private void PostLoginWork()
        {
            appHelperManagerActorRef.Tell(new SubscribeMessage(AppHelperServiceMessgeType.CTFONTMANAGER_FONT_CHANGED_NOTIFICATION, Self));
            StartSyncing();
            ipcClientActor.Tell(new LoginStatusResponse(currentLoginStateData));
        }

        private void StartSyncing()
        {
            logger.Info("Sync actor is starting");
            // When no user detail is held, empty strings are sent instead of null for both the id
            // and the email.
            var userId = userDetailData?.GlobalUserId ?? "";
            var email = userDetailData?.Email ?? "";
            syncActorRef.Tell(new StartSync(userId, email));
        }

        /// <summary>
        /// Guarded by the null check, so at most one login actor exists at a time; a call while the
        /// previous actor is alive only logs an error.
        /// </summary>
        private void InitialiseLoginActor()
        {
            if (loginActor != null)
            {
                logger.Error("Trying to initialize Login Module while Already Initialized");
                return;
            }

            logger.Info("Initialising Login Module");
            loginActor = actionActorWrapper.CreateActor(Context, loginActorProps, "LoginActor");
            Context.Watch(loginActor);
            
            loginActor.Tell(new Initilizing());
        }
        
        /// <summary>
        /// Same single-instance guard as the login actor; the created supervisor is told
        /// Initilizing straight away.
        /// </summary>
        private void InitialisePluginActionActor()
        {
            if (pluginActionActorSupervisor != null)
            {
                logger.Error("Trying to initialize Plugin Module while Already Initialized");
                return;
            }

            logger.Info("Initialising Plugin Module");
            pluginActionActorSupervisor = actionActorWrapper.CreateActor(Context,pluginActionActorSupervisorProps, "PluginActionActorSupervisor");
            Context.Watch(pluginActionActorSupervisor);
            
            pluginActionActorSupervisor.Tell(new Initilizing());
        }

        /// <summary>
        /// Returns early while a logout actor exists, so repeated logout triggers, such as a
        /// request plus a session expiry, start only one logout.
        /// </summary>
        private async Task StartLogoutProcess()
        {
            if (logoutActor != null)
            {
                logger.Error("Trying to initialize Logout Module while Already Initialized");
                return;
            }
            
            var time = DateTime.Now;
            performanceLogHelper.LogMessage($"PerformanceLogoutStart>{time}");
            logger.Info("Initializing Logout Module");
            // Setting UNAUTHENTICATING here makes later font, logout and session-expiry requests
            // fail their AUTHENTICATED checks while logout runs.
            currentLoginStatus = "UNAUTHENTICATING";
            currentLoginStateData = AuthenticationStateHelper.GetLoggingOutStatusData();
            ipcClientActor.Tell(
                new LoginStatusResponse(currentLoginStateData)
            );
            appHelperManagerActorRef.Tell(
                new UnSubscribeMessage(AppHelperServiceMessgeType.CTFONTMANAGER_FONT_CHANGED_NOTIFICATION, Self));
            // The logout actor is created before sync is stopped, but it only receives StartLogout
            // in PreLogoutWork once the sync actor confirms the stop.
            logoutActor = actionActorWrapper.CreateActor(Context, logoutActorProps, "LogoutActor");
            Context.Watch(logoutActor);
            
            await PreLogoutWork();
        }

        private async Task PreLogoutWork()
        {
            logger.Info("Stopping Sync Actor Before Logging out");
            // Waits for ResponseStopSyncComplete; if the Ask fails, the exception propagates and
            // StartLogout is never sent.
            await syncActorRef.Ask<ResponseStopSyncComplete>(new StopSync());
            
            // The null-conditional covers a ref already cleared by
            // HandleNonCriticalActorTermination.
            logoutActor?.Tell(new StartLogout(userInfo.GlobalUserId));
        }

        /// <summary>
        /// Wraps a serialised DeactivateAllObleZoRequest in a DeactivateAllQuaneroFontRequest and
        /// asks the font IO client actor. It logs "successful" or "failed" from response.Status and
        /// returns the response.
        /// </summary>
        private async Task<FontIOMessageResponse> HandleSendDeactivateAllObleZo()
        {
            var deactivateAllObleZoRequest = new DeactivateAllObleZoRequest();   
            var fontIOMessage = new DeactivateAllQuaneroFontRequest(
                    JsonHelper.Serialize(deactivateAllObleZoRequest));
            
                
            // Awaits the font IO reply; a missing or wrong-typed reply faults this task and stops
            // LogoutCleanUp at this step.
            var response = await this.fontIOIpcClientActorRef.Ask<FontIOMessageResponse>(fontIOMessage, null);
            logger.Info($"[HandleSendDeactivateAllObleZo] send deactivate all oblezo message : {(response.Status? "successful":"failed")}.");
            logger.Info($"[HandleSendDeactivateAllObleZo] complete response data = {JsonHelper.Serialize(response)}");
            return response;
        }

        /// <summary>
        /// Runs after the logout actor reports LogoutProcessFinished: cleanup first, then a new
        /// login actor so the client can sign in again.
        /// </summary>
        private async Task PostLogoutWork()
        {
            logger.Info("Post Logout Work");
            await LogoutCleanUp();
            InitialiseLoginActor();
        }

        /// <summary>
        /// The steps run in order: stop sync, deactivate all fonts, clean up font files, then drop
        /// user data. Each step waits for the one before it, so user data is cleared only after
        /// every await has completed.
        /// </summary>
        private async Task LogoutCleanUp()
        {
            logger.Info("Performing logout cleanup");
            // Sync is stopped again here even though PreLogoutWork already stopped it, because
            // this method is also reached straight from an UNAUTHENTICATED state with no logout
            // actor involved.
            await syncActorRef.Ask<ResponseStopSyncComplete>(new StopSync());
            // The returned response is not checked, so cleanup goes on whether or not deactivation
            // succeeded.
            await HandleSendDeactivateAllObleZo();
            await logoutCleanupFontsActorRef.Ask<CleanupFontsResponse>(new CleanupFontsRequest());
            // Clears both the in-memory user and the stored user info, so a later StartSyncing
            // falls back to empty id and email.
            userDetailData = null;
            
            userInfo.DeleteUserInfo();
            
            logger.Info("Logout cleanup completed");
            
            performanceLogHelper.LogMessage($"PerformanceLogoutEnd>{DateTime.Now}>Success");
        }

        /// <summary>
        /// Only an authenticated user may deactivate fonts. Otherwise the client gets the current
        /// status data back and nothing reaches sync.
        /// </summary>
        private void HandleFontDeactivationRequest(FontDeactivationRequest request)
        {
            if (currentLoginStatus != "AUTHENTICATED")
            {
                logger.Error(new Exception("Deactivation requestion received while unauthenticated"), $"deactivation request received when user current auth status is {currentLoginStatus}");
                ipcClientActor.Tell(new LoginStatusResponse(currentLoginStateData));
                return;
            }

            // Each font id becomes one entry tagged DEACTIVATED. For example, ids ["a","b"] give
            // two entries, ("a", DEACTIVATED) and ("b", DEACTIVATED), sent to sync in a single
            // message.
            var fontDataForProcessingList = request.FontIds.Select(x =>
                new FontDataForProcessingForActivationAndDeactivation(x,
                    CLIENT_ASSET_ACTIONS.DEACTIVATED)).ToList();
            
            syncActorRef.Tell(new FontActivationDeactivationRequest(fontDataForProcessingList));
        }
        
        /// <summary>
        /// Same gate and mapping as deactivation, but each id is tagged RETRY.
        /// </summary>
        private void HandleFontRetrySyncRequest(FontRetrySyncRequest request)
        {
            if (currentLoginStatus != "AUTHENTICATED")
            {
                logger.Error(new Exception("Retry sync request received while unauthenticated"), $"Retry sync request received when user current auth status is {currentLoginStatus}");
                ipcClientActor.Tell(new LoginStatusResponse(currentLoginStateData));
                return;
            }

            var fontDataForProcessingList = request.FontIds.Select(x =>
                new FontDataForProcessingForActivationAndDeactivation(x,
                    CLIENT_ASSET_ACTIONS.RETRY)).ToList();
            
            syncActorRef.Tell(new FontActivationDeactivationRequest(fontDataForProcessingList));
        }

        /// <summary>
        /// Same gate and mapping as deactivation, but each id is tagged ACTIVATED.
        /// </summary>
        private void HandleFontActivationRequest(FontActivationRequest request)
        {
            if (currentLoginStatus != "AUTHENTICATED")
            {
                logger.Error(new Exception("Activation request received while unauthenticated"), $"Activation request received when user current auth status is {currentLoginStatus}");
                ipcClientActor.Tell(new LoginStatusResponse(currentLoginStateData));
                return;
            }

            var fontDataForProcessingList = request.FontIds.Select(x =>
                new FontDataForProcessingForActivationAndDeactivation(x,
                    CLIENT_ASSET_ACTIONS.ACTIVATED)).ToList();
            
            syncActorRef.Tell(new FontActivationDeactivationRequest(fontDataForProcessingList));
        }

        /// <summary>
        /// The key is the login or logout actor's state name. It is first mapped to a client
        /// status; both logout-specific keys below reach their branches only if that mapping is
        /// non-empty, because the empty check returns first.
        /// </summary>
        private async Task UpdateCurrentLoginStateAsync(KeyValuePair<string, IData> loginState)
        {
            logger.Info("Received updated login state from login or logout actor " +loginState.Key);

            var loginStatus = AuthenticationStateHelper.GetClientLoginStatus(loginState.Key);
            if (string.IsNullOrEmpty(loginStatus))
            {
                logger.Info("[UpdateCurrentLoginState] Mapping not found for the current status.");
                return;
            }
            
            // This condition is handle redirection when login/logout failed 
            if (loginState.Key == LogoutState.LogoutProcessFinished.ToString())
            {
                // LogoutProcessFinished covers both outcomes of the logout run, so cleanup and a
                // new login actor follow either way, and status is not set here.
                logger.Info($"[UpdateCurrentLoginState] Initialize Login actor after logout success or failure.");
                await PostLogoutWork();
                return;
            }
                
            if (loginState.Key == LogoutState.ErrorStateLogout.ToString())
            {
                // ErrorStateLogout restores the authenticated session instead of storing the
                // mapped status.
                HandleLogoutFailure();
                return;
            }

            // From here the mapped status and its data are stored before any branch, so the
            // AUTHENTICATED and UNAUTHENTICATED paths both see the new values.
            currentLoginStatus = loginStatus;
            currentLoginStateData = AuthenticationStateHelper.GetClientLoginResponseData(loginState.Key, loginState.Value);

            if (currentLoginStatus == "AUTHENTICATED")
            {
                // The login actor sends the user with its cookie (UserCookieDetailData) as the value
                // of its AUTHENTICATED state; any other data type throws here and fails the actor.
                var userCookieDetail = (UserCookieDetailData)loginState.Value;
                // The user is mapped into userDetailData and copied into the shared userInfo,
                // which PreLogoutWork later reads for the global user id.
                userDetailData = userCookieDetail.User.ToUserDetail(userCookieDetail.Cookie);
                UserMapper.MaptoUserInfo(userDetailData, userInfo);
                // PostLoginWork sends the LoginStatusResponse itself, hence the early return that
                // skips the send at the end.
                PostLoginWork();
                return;
            }

            // An UNAUTHENTICATED state from the login side also triggers the full cleanup, awaited
            // before the client is told.
            if (currentLoginStatus == "UNAUTHENTICATED")
            {
                await LogoutCleanUp();
            }
            
            // Every other mapped status is only stored and forwarded to the client.
            ipcClientActor.Tell(new LoginStatusResponse(currentLoginStateData));
        }

        /// <summary>
        /// Start-up sequence: subscribe to network and rest-client events, start installed-fonts
        /// info, wait for sync initialisation, create the login actor, then wait for font IO
        /// initialisation.
        /// </summary>
        private async Task HandleInit(InitMainController _)
        {
            logger.Info($"Init Login Controller Installation ID {uniqueId}");
            networkStatusSupervisorActorRef.Tell(new SubscribeMessage("NetworkChangedEvent", Self));
            restClientActor.Tell(new SubscribeMessage("Unauthenticated", Self));
            installedFontsInfoActorRef.Tell(new RequestInitialiseInstalledFontsInfoModule());
            // Sync initialisation is awaited before the login actor exists, so any StartSync from
            // an early AUTHENTICATED state follows it.
            await syncActorRef.Ask<ResponseInitialiseSyncModule>(new RequestInitialiseSyncModule());
            InitialiseLoginActor();
            
            // A font IO initialisation error is only logged; start-up continues and the sender
            // still gets its reply.
            var fontIoInitResponse = await fontIOIpcClientActorRef.Ask<InitFontIOSupervisorClientActorResponse>(new InitFontIOSupervisorClientActorMessage());
            if (fontIoInitResponse.Error != null)
            {
                logger.Error($"[HandleInit] errro while initilizing fontio module with error message = {fontIoInitResponse.Error.Message}");
            }
            
            // The reply goes out before the plugin module is created, so the sender may act while
            // pluginActionActorSupervisor is still null.
            Sender.Tell(new InitMainControllerResponse());
            
            InitialisePluginActionActor();
        }

        private void HandleDownloadResponse(ResponseAssetDownload msg)
        {
            logger.Info($"Asset Download response Status {msg.Status}");
        }

        /// <summary>
        /// Requests are forwarded with the client's locale only.
        /// </summary>
        private void HandleLoginRequest(LoginRequest request)
        {
            // The request passes only when the status is UNAUTHENTICATED and a login actor exists;
            // in any other case it is dropped with no reply.
            if (currentLoginStatus != "UNAUTHENTICATED" || loginActor == null)
            {
                logger.Error("Login request received when user current auth status is " + currentLoginStatus);
                return;
            }

            logger.Info("Asking Login Module to Start Login");
            // The guard above ensures a login actor exists here.
            loginActor.Tell(new StartLogin(request.Locale));
        }

        /// <summary>
        /// Forwards the request unchanged to the plugin supervisor created at the end of
        /// HandleInit.
        /// </summary>
        private void HandlePluginFetchRequest(FetchPluginStatusRequest request)
        {
            pluginActionActorSupervisor.Tell(request);
        }

        private void HandlePluginUpdateRequest(UpdatePluginStatusRequestData request)
        {
            pluginActionActorSupervisor.Tell(request);
        }

        /// <summary>
        /// Ignored unless authenticated; during UNAUTHENTICATING a second request is dropped here
        /// before reaching the guard in StartLogoutProcess.
        /// </summary>
        private async Task HandleLogoutRequest(LogoutRequest request)
        {
            if (currentLoginStatus != "AUTHENTICATED")
            {
                logger.Error($"Logout message received when user current auth status is {currentLoginStatus}");
                return;
            }

            await StartLogoutProcess();
        }

        /// <summary>
        /// The reply goes to ipcClientActor rather than Sender, carrying the latest state data.
        /// </summary>
        private void HandleLoginStatusRequest(LoginStatusRequest e)
        {
            logger.Info("Login status request received with current status " + currentLoginStatus);
            ipcClientActor.Tell(new LoginStatusResponse(currentLoginStateData));
        }

        /// <summary>
        /// Only acts when authenticated, and InitialiseLoginActor creates a new actor only if the
        /// previous login actor has terminated and been cleared; otherwise it just logs an error.
        /// </summary>
        private void HandleRefreshUserDataRequest(RefreshUserDataRequest e)
        {
            if (String.Equals(currentLoginStatus, "AUTHENTICATED"))
            {
                logger.Info("Again Initialising login module to refresh user data");
                InitialiseLoginActor();
            }
        }

        /// <summary>
        /// Logs out only when authenticated and the failing URL starts with the configured BaseUrl,
        /// so unauthenticated responses from other hosts leave the session alone.
        /// </summary>
        private async Task HandleUserSessionExpired(string url)
        {
            var enterpriseUrl = applicationConfigOptions.BaseUrl;
            
            if (currentLoginStatus == "AUTHENTICATED" &&
                url.StartsWith(enterpriseUrl))
            {
                await StartLogoutProcess();
            }
        }
        
        private async Task HandleHttpResponseMessage(ForwardMessage<HttpResponseWrapper<HttpContent>> message)
        {
            logger.Info($"Recieved Status Code {message.Content} from restClient actor");
            // Dispatches on the subscription type; "Unauthenticated" matches the subscription made
            // to restClientActor in HandleInit.
            switch (message.MessageType)
            {
                case "Unauthenticated":
                    await HandleUserSessionExpired(message.Content.Url);
                    break;
                
                default:
                    logger.Error("Received unregistered code from rest client actor");
                    break;
            }
        }
        
        /// <summary>
        /// Relays the sync module's error to the client with its own type and data, without
        /// serialising again.
        /// </summary>
        private void HandleSendSyncErrorMessageToClient(SendSyncErrorMessageToClient syncErrorMessage)
        {
            var sendMessageToServer = new Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient.SendMessageToServer(syncErrorMessage.Type, syncErrorMessage.Data);
            ipcClientActor.Tell(sendMessageToServer);
        }
        
        /// <summary>
        /// Asks sync for a full refresh; the null check guards a ref that the constructor always
        /// sets.
        /// </summary>
        private void HandleRefreshListRequest(RefreshAssetListRequest request)
        {
            if (syncActorRef != null)
            {
                syncActorRef.Tell(new RefreshSync());
            }
            else
                logger.Error("syncActor is not initialzed yet");
        }

        private void HandleReponseAssetSyncFinish(ResponseAssetSyncFinish message)
        {
            var local = message;
            // The whole response object is serialised with Newtonsoft and sent under the type
            // "ResponseAssetSyncFinish".
            var data = JsonConvert.SerializeObject(local);

            var sendMessageToServer = new
                Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient.SendMessageToServer("ResponseAssetSyncFinish", data);
            ipcClientActor.Tell(sendMessageToServer);
        }

        private void HandleResponseAssetSyncStart(ResponseAssetSyncStart message)
        {
            var local = message;
            // Same relay pattern as the finish message, under the type "ResponseAssetSyncStart".
            var data = JsonConvert.SerializeObject(local);
            var sendMessageToServer = new
                Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient.SendMessageToServer("ResponseAssetSyncStart", data);
            ipcClientActor.Tell(sendMessageToServer);
        }

        private void HandleRequestAssetLocalList(RequestLocalAssetList message)
        {
            logger.Info($"[MainController:HandleRequestAssetLocalList] Receive RequestLocalAssetList");
            if (installedFontsInfoActorRef != null)
            {
                // Passes the client's page size and delay through to the installed-fonts actor.
                installedFontsInfoActorRef.Tell(
                    new AssetLocalListRequest(
                        message.Size, 
                        message.Delay));
            }
        }

        private void HandleRequestRefreshAssetLocalList(RequestRefreshLocalAssetList message)
        {
            logger.Info($"[MainController:HandleRequestRefreshAssetLocalList] Receive RequestRefreshLocalAssetList");

            if (installedFontsInfoActorRef != null)
            {
                installedFontsInfoActorRef.Tell(new Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.InstalledFontsInfo.RefreshAssetLocalList());
            }
        }

        private void HandleAppHelperServiceMessage(ForwardMessage<AppHelperProcessRequest> message)
        {
            var messageType = HelperNotification.CTFontManagerFontChangedNotification.ToString();

            // Only the font-changed notification is handled, matched case-insensitively against
            // the enum name; any other type is ignored.
            if (!string.Equals(messageType, message.MessageType, StringComparison.OrdinalIgnoreCase))
                return;
            
            logger.Info($"[InstalledFontsChange]: App Helper Detected Change In Assets States");
            
            installedFontsInfoActorRef?.Tell(new InstalledAssetStateChange());
        }

        /// <summary>
        /// Copies the variation ids and the caller's context into a sync request; the answer comes
        /// back later as ResponseAssetsState.
        /// </summary>
        private void HandleAssetsStatusRequest(AssetsStatusRequest message)
        {
            var request = new RequestAssetsState(message.VariationIds, message.Context);
            syncActorRef.Tell(request);
        }

        private void HandleResponseAssetState(ResponseAssetsState message)
        {
            var local = message;
            var data = JsonConvert.SerializeObject(local);
            var sendMessageToServer = new
                Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient.SendMessageToServer("ResponseAssetsState", data);
            ipcClientActor.Tell(sendMessageToServer);
        }

        /// <summary>
        /// Answers with a JSON object of two keys. For example, machine id M and installation id U
        /// give {"MachineId":"M","UniqueId":"U"}, serialised with System.Text.Json rather than
        /// Newtonsoft.
        /// </summary>
        private void HandleUserIdentityRequest(RequestMachineId message)
        {
            var identityData = new Dictionary<string, string>
            {
                {"MachineId", systemInfo.MachineId},
                {"UniqueId", userInstallationIdProvider.UserInstallationId}
            };

            var responseData = System.Text.Json.JsonSerializer.Serialize(identityData);
            var sendMessageToServer = new
                Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient.SendMessageToServer("ResponseMachineId", responseData);
            ipcClientActor.Tell(sendMessageToServer);
        }

        /// <summary>
        /// Replies with a one-key JSON object such as {"BuildVersion":"..."} under the type
        /// "ResponseBuildVersion".
        /// </summary>
        private void HandleBuildVersionRequest(RequestBuildVersion message)
        {
            var versionData = new Dictionary<string, string>
            {
                {"BuildVersion", buildInfo.Version}
            };

            var sendMessageToServer = new
                Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient.SendMessageToServer("ResponseBuildVersion", System.Text.Json.JsonSerializer.Serialize(versionData));
            ipcClientActor.Tell(sendMessageToServer);
        }

        /// <summary>
        /// The client module passes the tray's reply for the thin client's command line on whole;
        /// it goes on, with its type and data, to the command line's socket.
        /// </summary>
        private void HandleThinClientCliResponse(ForwardMessage<GrpcServices.FireAndForgetRequest> message)
        {
            thinClientCliActorRef.Tell(new
                Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient.SendMessageToServer(message.Content.Type, message.Content.Data));
        }

        /// <summary>
        /// Forwards the local-asset sync start to the client, serialised whole under the type
        /// "ResponseLocalAssetSyncStart".
        /// </summary>
        private void HandleResponseRefreshAssetLocalListSyncStart(ResponseLocalAssetSyncStart response)
        {
            var sendMessageToServer = new
                Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient.SendMessageToServer("ResponseLocalAssetSyncStart",
                JsonConvert.SerializeObject(response));
            ipcClientActor.Tell(sendMessageToServer);
        }

        private void HandleResponseAssetLocalList(ResponseLocalAssetList response)
        {
            var sendMessageToServer = new
                Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient.SendMessageToServer("ResponseLocalAssetList",
                JsonConvert.SerializeObject(response));
            ipcClientActor.Tell(sendMessageToServer);
        }

        /// <summary>
        /// Unlike the other relays, this result goes both to the client and back to the sync actor.
        /// </summary>
        private void HandleResponseRefreshLocalAsset(ResponseLocalAssetSyncFinish response)
        {
            var sendMessageToServer = new
                Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient.SendMessageToServer("ResponseLocalAssetSyncFinish",
                JsonConvert.SerializeObject(response));
            ipcClientActor.Tell(sendMessageToServer);
            syncActorRef?.Tell(response);
        }

        /// <summary>
        /// Only the offline-to-online change triggers a refresh; going offline is just logged.
        /// </summary>
        private void HandleNetworkChangedEvent(ForwardMessage<NetworkChanged> message)
        {
            if (syncActorRef == null)
            {
                logger.Error("[HandleNetworkChangedEvent] syncActor is not initialzed yet");
                return;
            }
            else if (!message.Content.IsAvailable)
            {
                logger.Info("[HandleNetworkChangedEvent] online to offline");
            }
            else
            {
                logger.Info("[HandleNetworkChangedEvent] offline to online");
                syncActorRef.Tell(new RefreshSync());
            }
        }
    }
}
