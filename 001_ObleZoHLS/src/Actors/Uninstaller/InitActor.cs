using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Microsoft.Extensions.Hosting;
using ObleZo.HLS.Actors.Messages;
using ObleZo.HLS.Actors.Messages.Uninstaller;
using ObleZo.HLS.Constants;
using ObleZo.Utilities;
using ObleZo.Utilities.Abstract;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.WrapperInterfaces;

namespace ObleZo.HLS.Actors.Uninstaller
{
    /// <summary>
    /// Actor for initializing uninstallation process
    /// </summary>
    public class InitActor : QuaneroSupervisorReceiveActor
    {
        /// <summary>
        /// Logger object
        /// </summary>
        private readonly ILoggingAdapter logger = Context.GetLogger();

        /// <summary>
        /// Instance of <see cref="IHostApplicationLifetime" />
        /// </summary>
        private readonly IHostApplicationLifetime applicationLifetime;

        /// <summary>
        /// Instance of <see cref="ISystemInfo" />
        /// </summary>
        private readonly ISystemInfo systemInfo;

        /// <summary>
        /// Instance of <see cref="IEnvironmentWrapper" />
        /// </summary>
        private readonly Quanero.Shareable.Contracts.Interfaces.IEnvironmentWrapper environmentWrapper;

        /// <summary>
        /// Instance of <see cref="IActionActorWrapper" />
        /// </summary>
        private readonly IActionActorWrapper actionActorWrapper;

        /// <summary>
        /// Instance of <see cref="ITaskWrapper" />
        /// </summary>
        private readonly ITaskWrapper taskWrapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="InitActor" /> class.
        /// </summary>
        public InitActor
        (
            IHostApplicationLifetime applicationLifetime,
            ISystemInfo systemInfo,
            Quanero.Shareable.Contracts.Interfaces.IEnvironmentWrapper environmentWrapper,
            IActionActorWrapper actionActorWrapper,
            ITaskWrapper taskWrapper
        )
        {
            this.applicationLifetime = applicationLifetime;
            this.systemInfo = systemInfo;
            this.environmentWrapper = environmentWrapper;
            this.actionActorWrapper = actionActorWrapper;
            this.taskWrapper = taskWrapper;

            // Init starts the uninstall and ResponseUninstallationFinish ends the process, so this
            // actor handles one run per process.
            Receive<Init>(HandleInit);
            ReceiveAsync<ResponseUninstallationFinish>(HandleUninstallationFinish);
        }

        /// <summary>
        /// Handles critical actor failure
        /// </summary>
        /// <param name="actorRef">Instance of <see cref="IActorRef" /> of terminated actor</param>
        protected override void HandleCriticalActorTermination(IActorRef actorRef)
        {
            // Losing the watched uninstaller actor is treated as a failed uninstall, so the
            // process never waits for a result that cannot arrive.
            TerminateWithFailure();
        }

        /// <summary>
        /// Handles uninstallation finish
        /// </summary>
        /// <param name="responseUninstallationFinish">Instance of <see cref="ResponseUninstallationFinish" /> received from
        /// uninstaller actor</param>
        private async Task HandleUninstallationFinish(ResponseUninstallationFinish responseUninstallationFinish)
        {
            // A failed run exits straight away with the error code the uninstaller reported,
            // without the grace delay.
            if (!responseUninstallationFinish.IsSuccess)
            {
                environmentWrapper.TerminateApplication(responseUninstallationFinish.ErrorCode);
                return;
            }

            // A successful run waits three seconds before asking the host to stop.
            await taskWrapper.Delay(TimeSpan.FromSeconds(3), default);
            applicationLifetime.StopApplication();
        }

        private void HandleInit(Init _)
        {
            try
            {
                // GetActorProps throws PlatformNotSupportedException on platforms other than macOS
                // and Windows; the catch below turns that into UninstallFailed.
                var actorProps = GetActorProps();
                var uninstallActor = actionActorWrapper.CreateActor(Context.System, actorProps, "UninstallActor");
                // Watch the actor before telling it to start, so a failure during the request
                // still reaches HandleCriticalActorTermination.
                WatchCriticalActor(uninstallActor);
                uninstallActor.Tell(new RequestUninstallation());
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Exception while uninstalling");
                TerminateWithFailure();
            }

            // The caller gets true even when the catch has already requested termination, so this
            // reply confirms only that Init was handled.
            Sender.Tell(true);
        }

        private void TerminateWithFailure()
        {
            environmentWrapper.TerminateApplication(UninstallerExitCodes.CommonFailureErrorCode);
        }

        private Props GetActorProps()
        {
            // Only MACOS and WINDOWS have an uninstaller; every other platform value reaches the
            // default branch.
            var osPlatform = systemInfo.Platform;
            switch (osPlatform)
            {
                case PLATFORM.MAC:
                    return actionActorWrapper.CreateProps<MacUninstaller>(Context.System);
                case PLATFORM.WIN:
                    return actionActorWrapper.CreateProps<WinUninstaller>(Context.System);
                default:
                    throw new PlatformNotSupportedException();
            }
        }

        /// <summary>
        /// Gets Props pointing to <see cref="InitActor" />
        /// </summary>
        /// <param name="system">Instance of <see cref="ActorSystem" /></param>
        /// <returns>Instance of <see cref="Props" /></returns>
        [ExcludeFromCodeCoverage]
        public static Props GetProps(ActorSystem system)
        {
            return DependencyResolver.For(system).Props<InitActor>();
        }
    }
}
