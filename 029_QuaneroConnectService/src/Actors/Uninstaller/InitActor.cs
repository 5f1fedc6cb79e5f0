/*
 * Starts and supervises the uninstall. On Init it creates the uninstaller actor for the current
 * platform, tells it RequestUninstallation and replies true to the Init sender. The uninstaller
 * later answers with ResponseUninstallationFinish. On success this actor stops the host
 * gracefully; on failure it terminates the process with the reported error code. An exception
 * during startup and the termination of a critical actor both end the process with code 2.
 */
using Akka.Actor;
using Akka.Configuration;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.ConnectService.Abstract;
using Quanero.ConnectService.Actors.Messages;
using static Quanero.ConnectService.Actors.Messages.UninstallerMessages;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Constants;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core;

using System;
using System.Threading.Tasks;
using System.IO;
using Quanero.Shareable.Wrappers;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;





namespace Quanero.ConnectService.Actors.Uninstaller
{
    /// <summary>
    /// Init actor for uninstaller process
    /// Manages the lifecycle of uninstaller-specific actors
    /// </summary>
    public class InitActor : QuaneroSupervisorInitActor
    {
        private readonly ISystemInfo _systemInfo;
        private readonly IEnvironmentWrapper _environmentWrapper;

        /// <summary>
        /// Constructor for InitActor
        /// </summary>
        public InitActor(IHostApplicationLifetime appLifeTime, IActionActorWrapper actionActorWrapper, ISystemInfo systemInfo, IEnvironmentWrapper environmentWrapper) : base(appLifeTime, actionActorWrapper)
        {
            _systemInfo = systemInfo;
            _environmentWrapper = environmentWrapper;
            Receive<Init>(HandleInit);
            ReceiveAsync<ResponseUninstallationFinish>(HandleUninstallationFinish);
        }

        /// <summary>
        /// Handle initialization message
        /// </summary>
        private void HandleInit(Init e)
        {
            try
            {
                Logger.Info("=== Initializing Uninstaller ===");

                // Create uninstaller actor
                var uninstallerProps = GetUninstallerProps();
                // The uninstaller is created as a child of this actor through the base class
                // helper.
                var uninstallerActor = CreateActor(Context, uninstallerProps, "UninstallActor", true);

                // Trigger uninstallation
                Logger.Info("Starting uninstallation process...");
                // Because the request is told from inside this actor, this actor is the sender
                // that the uninstaller replies to with ResponseUninstallationFinish.
                uninstallerActor.Tell(new RequestUninstallation());

                // Init is answered as soon as the request is sent, without waiting for
                // uninstallation to finish.
                Sender.Tell(true); // Init complete
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Exception while initializing uninstaller");
                // Exit code 2 marks a startup failure, and the false reply is sent after
                // termination has been requested.
                _environmentWrapper.TerminateApplication(2);
                Sender.Tell(false); // Init failed
            }
        }

        /// <summary>
        /// Handle uninstallation finish response
        /// </summary>
        private Task HandleUninstallationFinish(ResponseUninstallationFinish response)
        {
            // A failed response carries ErrorCode, which becomes the process exit code.
            if (!response.IsSuccess)
            {
                Logger.Error("Uninstallation failed with error code: {0}", response.ErrorCode);

                // Terminate the application with the error code
                _environmentWrapper.TerminateApplication(response.ErrorCode);
                // This reply goes to the uninstaller actor that sent the response.
                Sender.Tell(true);
                return Task.CompletedTask;
            }

            Logger.Info("=== Uninstallation completed successfully ===");

            // Stop the application gracefully
            StopApplication();

            Sender.Tell(true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Handle critical actor termination in uninstaller
        /// </summary>
        protected override void HandleCriticalActorTermination(IActorRef actorRef)
        {
            Logger.Error("Critical actor terminated in Uninstaller InitActor: {0} - stopping application", actorRef.Path);
            // Uses the same exit code 2 as a failed Init.
            _environmentWrapper.TerminateApplication(2);
        }

        /// <summary>
        /// Get uninstaller props based on platform
        /// </summary>
        private Props GetUninstallerProps()
        {
            // Only Mac and Win are handled. Any other platform throws, and HandleInit catches that
            // and turns it into exit code 2.
            return _systemInfo.Platform switch
            {
                Platform.Mac => ActionActorWrapper.CreateProps<MacUninstaller>(Context.System),
                Platform.Win => ActionActorWrapper.CreateProps<WinUninstaller>(Context.System),
                _ => throw new PlatformNotSupportedException(
                    $"Uninstaller not supported for platform: {_systemInfo.Platform}"
                )
            };
        }

        /// <summary>
        /// Create props for InitActor
        /// </summary>
        public static Props GetProps(ActorSystem system)
        {
            // Constructor dependencies are resolved through the actor system's dependency
            // resolver.
            return DependencyResolver.For(system).Props<InitActor>();
        }
    }
}
