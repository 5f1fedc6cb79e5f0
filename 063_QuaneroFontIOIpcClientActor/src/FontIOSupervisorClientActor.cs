/*
 * Runs and watches an external FontIO helper process whose path comes from the application
 * component provider. Initialisation first kills any process of the same name for the current
 * user, then starts a fresh one with an exit callback. Until the init message arrives, every other
 * message is stashed. When the helper exits, the callback tells the sync child and this actor
 * about the crash, then disposes of the process and starts it again. PostStop sets a flag that
 * blocks further restarts and kills the running process.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIoIpcClientActor;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.Message;
using Quanero.Sharable.WrapperInterfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Akka.Dispatch;
using Quanero.IpcClient.Interface;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;

namespace Quanero.FontIOIpcClient.Actor
{
    public partial class FontIOSupervisorClientActor : MessageRouterReceiveActor, IWithUnboundedStash
    {
        public IStash Stash { get; set; }
        private readonly IActorRef fontIOActivationDeactivationActorRef;
        private readonly IActorRef fontIOWorker;
        private readonly IIpcClient ipcFontIOClient;
        private readonly string fontIOProcessPath;
        private readonly string fontIOProcessName;
        private readonly IQuaneroProcessHelper processHelper;
        private readonly ISysUserInfo sysUserInfo;
        private readonly IActionActorWrapper actionActorWrapper;
        private readonly ILoggingAdapter logger = Logging.GetLogger(Context);
        /// <summary>
        /// The Exited callback runs on a thread-pool thread, not the actor's thread. volatile makes
        /// PostStop's write visible there, so a relaunch can see the actor has stopped.
        /// </summary>
        private volatile bool isPostStop = false;
        private Process fontIOProcess;
        private readonly EventHandler fontIOExitedEventHandler;
        /// <summary>
        /// Self is only valid inside the actor's own message context. It is captured here so the
        /// off-thread exit callback can still send to this actor.
        /// </summary>
        private readonly IActorRef _self;

        public FontIOSupervisorClientActor(IActionActorWrapper actionActorWrapper, IIpcClient ipcFontIOClient, IQuaneroProcessHelper processHelper, IApplicationComponentProvider applicationComponentProvider, ISysUserInfo sysUserInfo, IActorRef grpcServerActorRef)
        {
            this.ipcFontIOClient = ipcFontIOClient;
            this.sysUserInfo = sysUserInfo;
            this.fontIOProcessPath = applicationComponentProvider.GetComponentInfo(ApplicationComponent.FontIO).Path;
            // Strips folder and extension, for example "C:\\app\\Helper.exe" becomes "Helper".
            // This is the name used to kill leftover instances.
            this.fontIOProcessName = Path.GetFileNameWithoutExtension(fontIOProcessPath);
            this.processHelper = processHelper;
            this.actionActorWrapper = actionActorWrapper;
            this._self = Self;
            // One delegate instance is stored so that the -= in DisposeFontIOProcess removes the
            // same handler that was attached. A fresh lambda there would not match.
            this.fontIOExitedEventHandler = (sender, e) => FontIOExitedEventHandler(sender, e);
            // The child's name is the literal field name "fontIOActivationDeactivationActorRef".
            // Crash notices are sent to this child.
            this.fontIOActivationDeactivationActorRef = actionActorWrapper.CreateActor(Context, FontIOSupervisorSyncActor.GetProps(Context.System, grpcServerActorRef, ipcFontIOClient), nameof(fontIOActivationDeactivationActorRef));
            this.fontIOWorker = actionActorWrapper.CreateActor(Context, FontIOIpcClientWorker.GetProps(this.ipcFontIOClient), nameof(FontIOIpcClientWorker));

            Become(NotInitilized);
        }

        private void HandleInit(InitFontIOSupervisorClientActorMessage message)
        {
            // The process is started before the state change and the reply, so the caller's
            // response arrives only after the launch attempt. The reply's payload is null.
            LaunchFontIOProcess();

            Become(Initilized);

            Sender.Tell(new InitFontIOSupervisorClientActorResponse(null));
        }

      #region State Management

        private void NotInitilized()
        {
            Receive<InitFontIOSupervisorClientActorMessage>(HandleInit);
            // Nothing calls UnStashMessage, so these messages stay stashed after
            // Become(Initilized).
            ReceiveAny(StashMessage);
        }

        private void StashMessage(object ob)
        {
            Stash?.Stash();
        }

        private void UnStashMessage()
        {
            Stash?.UnstashAll();
        }

        #endregion State Management

        #region Private Member Functions

        private void LaunchFontIOProcess()
        {
            // Runs before the isPostStop check, so a stopped actor still clears leftover instances
            // but starts none.
            processHelper.KillProcessWithName(fontIOProcessName, sysUserInfo.CurrentUserName);
            // isPostStop is set in PostStop, so no new helper is started once the actor has
            // stopped.
            if (isPostStop)
            {
                logger.Info($"[{nameof(LaunchFontIOProcess)}] Tried to start FontIO due to poststop.");
                return;
            }
            logger.Info($"[{nameof(LaunchFontIOProcess)}] Starting FontIO process.");
            // The Process is kept so it can later be detached, killed and disposed.
            fontIOProcess = processHelper.RunProcessWithExitCallback(fontIOProcessPath, new List<string>(), fontIOExitedEventHandler);
        }

        private void DisposeFontIOProcess()
        {
            if (fontIOProcess != null)
            {
                logger.Info($"[{nameof(DisposeFontIOProcess)}] Disposing FontIO process.");
                // The Exited handler is removed before Kill, so Exited does not fire for this
                // kill.
                fontIOProcess.Exited -= fontIOExitedEventHandler;
                fontIOProcess.Kill();
                fontIOProcess.Close();
                fontIOProcess.Dispose();
                fontIOProcess = null;
            }
        }

        private void FontIOExitedEventHandler(object sender, EventArgs e)
        {
            // For Process.Exited, the sender is the Process that exited, so ExitCode can be read
            // from it.
            var process = (Process) sender;
            var exitCode = process.ExitCode;
            logger.Error($"[{nameof(FontIOExitedEventHandler)}] FontIO exited with code {exitCode}.");
            var shimProcessCrashMessage = new FontIOCrashedRequestMessage();
            // Tell is thread-safe, so the sync child can be notified directly from the callback
            // thread. This lets it release any request it is waiting on.
            fontIOActivationDeactivationActorRef.Tell(shimProcessCrashMessage);
            ForwardMessageBase message = new ForwardMessage<FontIOCrashedRequestMessage>(FontIOCrashedRequestMessage.MessageType, shimProcessCrashMessage);
            // Wraps the same crash notice in a ForwardMessage and sends it to this actor through
            // the captured reference.
            _self.Tell(message);

            // Old process is disposed before relaunch. LaunchFontIOProcess returns without
            // starting anything if PostStop has already run.
            DisposeFontIOProcess();
            LaunchFontIOProcess();
        }
        
        protected override void PostStop()
        {
            // Set before disposing, so an Exited callback racing with shutdown does not start a
            // new process.
            isPostStop = true;
            DisposeFontIOProcess();
            base.PostStop();
        }

        #endregion Private Member Functions

        #region Static Props

        /// <summary>
        /// The dependency resolver supplies the remaining constructor arguments. Only the gRPC
        /// server actor and the IPC client are passed explicitly.
        /// </summary>
        public static Props GetProps(ActorSystem actorSystem, IActorRef grpcServerActorRef, IIpcClient ipcFontIOClient)
        {
            var props = DependencyResolver.For(actorSystem).Props<FontIOSupervisorClientActor>(grpcServerActorRef, ipcFontIOClient);
            return props;
        }

        #endregion Static Props
    }
}
