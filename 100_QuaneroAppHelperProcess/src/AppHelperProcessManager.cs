/*
 * Keeps one helper child process running on behalf of an Akka actor. A StartAppHelperService
 * message launches the process through a restart helper using the IncrementalTimeDelay strategy,
 * and each exit of the process sends that message again until retries have run out. The actor
 * switches between Idle, where a start request begins a launch, and Busy, where start requests
 * only set a pending flag that is checked when ServiceLaunchCompleted arrives. Process output and
 * exit callbacks run outside the actor and reach it only by telling the saved self reference, and
 * stopping the actor closes the process and cancels any retry in progress.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Sharable;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.AppHelperService;
using Quanero.Sharable.Common.DataModal.AppHelperSerivce;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Message;
using System.Diagnostics;
using System.Text.Json;

using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.Interface;
using ApplicationComponentProvider = Quanero.Sharable.ApplicationComponentProvider;


namespace Quanero.AppHelperProcess
{
    /// <summary>
    /// This application helper service spawns child processes.
    /// </summary>
    public class AppHelperProcessManager : MessageRouterReceiveActor
    {
        /// <summary>
        /// Captured in the constructor because Context is only usable while the actor is
        /// processing; the process event handlers run on other threads and use this reference to
        /// message the actor.
        /// </summary>
        private readonly IActorRef self;
        private Process process;
  
        /// <summary>
        /// Passed to every retry run and cancelled in PostStop, so a retry that is waiting does not
        /// outlive the actor.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Set from the last retry run's result, so a later successful launch clears it again.
        /// </summary>
        private bool retriesExhausted;
        /// <summary>
        /// Records that at least one start request arrived during a launch; several requests
        /// collapse into this one flag.
        /// </summary>
        private bool startPending;

        private readonly ILoggingAdapter logger = Context.GetLogger();

        private readonly IServiceRestartHelper serviceRestartHelper;
        private readonly IServiceProcessHelper serviceProcessHelper;
        private readonly IQuaneroProcessHelper quaneroProcessHelper;

        public AppHelperProcessManager(IServiceRestartHelperFactory serviceRestartHelperFactory, IServiceProcessHelper serviceProcessHelper, IAppConfigManager appConfigManager, IQuaneroProcessHelper quaneroProcessHelper)
        {
            this.serviceProcessHelper = serviceProcessHelper;
            this.quaneroProcessHelper = quaneroProcessHelper;
            // Create RestartHelper
            serviceRestartHelper = serviceRestartHelperFactory.Create(RestartStartegy.IncrementalTimeDelay, appConfigManager.GetNotificationRetryConfigOptions());

            // save reference to self
            self = Context.Self;

            Become(Idle);
        }

        private void Busy()
        {
            // Become replaces all handlers, so each state must register the subscription handlers
            // again.
            HandleSubscribeMessages();

            Receive<ServiceLaunchCompleted>((completed) =>
            {
                Become(Idle);
                // Exits of earlier, failed launch attempts also arrive here; only an exit of the
                // process that is now current calls for a new launch.
                if (startPending && !retriesExhausted && process.HasExited)
                {
                    self.Tell(new StartAppHelperService());
                }
                // Cleared after the check so that, for example, three exits reported during one
                // launch lead to at most one relaunch.
                startPending = false;
            });
            Receive<StartAppHelperService>((start) =>
            {
                startPending = true;
            });
            // Handlers are tried in registration order, so this catch-all must come last to take
            // only unmatched messages.
            ReceiveAny(Ignore);
        }

        private void Idle()
        {
            HandleSubscribeMessages();

            ReceiveAsync<StartAppHelperService>(HandleStartAppHelperService);
            ReceiveAny(Ignore);
        }

        private void Ignore(object msg)
        {
            logger.Info("[AppHelperProcessManager] Ignoring message {msg}", msg);
        }

        private async Task HandleStartAppHelperService(StartAppHelperService service)
        {
            // Switch before the first await so that further StartAppHelperService messages, such
            // as one from a quick exit during the launch, are held back and re-issued after the
            // launch instead of starting a second launch in parallel.
            Become(Busy);

            logger.Info("[AppHelperProcessManager] Message received to start notification service");
            // Messages that arrive while this awaits are handled afterwards under Busy, and
            // ServiceLaunchCompleted is queued behind them.
            await LaunchAppHelperProcessWithRetry();

            self.Tell(new ServiceLaunchCompleted());
        }

        /// <summary>
        /// Output Event handler for Notifications service.
        /// </summary>
        private void OutputDataReceivedHandler(object sender, DataReceivedEventArgs e)
        {
            // Skips blank lines and the null line that marks the end of the output stream.
            if (string.IsNullOrEmpty(e.Data))
                return;

            try
            {
                logger.Debug("[AppHelperProcessManager] Output data received from notification service: {Data}", e.Data ?? string.Empty);

                // Each output line is expected to be one JSON object; malformed JSON throws and is
                // logged by the catch below.
                AppHelperProcessOutput? process = JsonSerializer.Deserialize<AppHelperProcessOutput>(e.Data);
                AppHelperProcessRequest request = new(process?.Data);
                ForwardMessageBase forwardMessageBase = new ForwardMessage<AppHelperProcessRequest>(process?.Type!, request);

                self.Tell(forwardMessageBase);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[AppHelperProcessManager] Error while processing output data received from notification service");
            }
        }

        private void AppHelperProcessExitEventHandler(object? sender, EventArgs e)
        {
            try
            {
                Process? process = (Process?)sender;
                // A null sender gives an exit code of 0.
                int? exitCode = process?.ExitCode ?? 0;
                logger.Info($"[AppHelperProcessManager] Notification service exited with code {exitCode}.");

                // If retries are exhausted then
                // don't start the notification service again.

                if (retriesExhausted)
                {
                    logger.Error($"[AppHelperProcessManager] Retries exhausted. Not restarting notification service until HLS restarts.");
                    // Only a StartAppHelperService from outside these handlers can start the
                    // process again from here.
                    return;
                }

                // Start notification service again.
                self.Tell(new StartAppHelperService());
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[AppHelperProcessManager] Error while processing notification service exit event");
            }
        }

        /// <summary>
        /// Launch the app helper process with retry.
        /// </summary>
        private async Task LaunchAppHelperProcessWithRetry()
        {
            // The component name identifies the service to the restart helper, which calls
            // LaunchAppHelperProcess for each attempt and reports whether any attempt succeeded.
            bool success = await serviceRestartHelper.RestartServiceAsync(ApplicationComponentProvider.ApplicationComponent.AppHelperProcess.ToString(), LaunchAppHelperProcess, cancellationTokenSource.Token);

            retriesExhausted = !success;

            if (!success)
            {
                logger.Error("[AppHelperProcessManager] Failed to launch notification service after maximum retries. Stopping further restart attempts until HLS restarts.");
            }
        }

        /// <summary>
        /// Launch the app helper process
        /// </summary>
        private Task<Process> LaunchAppHelperProcess()
        {
            // Each attempt first closes the process from the previous attempt; that process's exit
            // can then post a StartAppHelperService, which Busy turns into the pending flag.
            quaneroProcessHelper.CloseAndDisposeProcess(process);

            process = serviceProcessHelper.LaunchService(ApplicationComponentProvider.ApplicationComponent.AppHelperProcess, OutputDataReceivedHandler, AppHelperProcessExitEventHandler);

            // The launch is synchronous, but the restart helper takes a Task-returning delegate.
            return Task.FromResult(process);
        }

        /// <summary>
        /// When actor is post stop.
        /// </summary>
        protected override void PostStop()
        {
            quaneroProcessHelper.CloseAndDisposeProcess(process);
            // Cancel must come before Dispose, because cancelling a disposed source throws
            // ObjectDisposedException.
            cancellationTokenSource.Cancel();
            cancellationTokenSource.Dispose();
            base.PostStop();
        }

        /// <summary>
        /// Props resolver with DI.
        /// </summary>
        public static Props GetProps(ActorSystem actorSystem)
        {
            // The dependency resolver supplies the constructor's helper and config arguments from
            // the service container.
            var notificationServiceProps = DependencyResolver.For(actorSystem).Props<AppHelperProcessManager>();
            return notificationServiceProps;
        }
    }
}
