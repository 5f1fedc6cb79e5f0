/*
 * Boots the updater inside an actor system. The constructor spawns a ZeroMQ dealer supervisor
 * child and registers it with the dependency resolver. An Init message then connects that dealer
 * and starts one worker child chosen by the application mode. Init is answered with a boolean that
 * is true only if the dealer confirmed startup in time and the mode is known. A failure, a
 * termination request or a critical actor termination leads to StopApplication.
 */
using System;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.ConnectService.Configuration.Options;
using Quanero.ConnectUpdater.Abstract;
using Quanero.ConnectUpdater.Actors.Messages;
using Quanero.ConnectUpdater.Actors.Services.UpdateCheckService;
using Quanero.ConnectUpdater.Enums;
using Quanero.ConnectUpdater.Services;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Actors;
using Quanero.ZeroMqDealer.Contracts.ActorMessages;

namespace Quanero.ConnectUpdater.Actors.Services;

public class InitActor : QuaneroSupervisorInitActor
{
    private readonly IActorRef                    _zeroMqDealerSupervisorRef;
    private readonly ZeroMqConfigOptions          _zeroMqConfig;
    private readonly IUpdaterContextProvider      _contextProvider;
    private readonly IActionActorWrapper          _actionActorWrapper;

    public InitActor(
        IHostApplicationLifetime appLifeTime,
        IOptions<ZeroMqConfigOptions> zeroMqOptions,
        IActionActorWrapper actionActorWrapper,
        IActorDependencyResolver actorDependencyResolver,
        IUpdaterContextProvider contextProvider
    ) :base(appLifeTime, actionActorWrapper)
    {
        _zeroMqConfig = zeroMqOptions.Value;
        _contextProvider = contextProvider;
        _actionActorWrapper = actionActorWrapper;

        // Created and registered before any message is handled, because OnStart asks this actor
        // directly and the resolver exposes it under ActorRegistry.ZeroMqDealerSupervisorActor.
        _zeroMqDealerSupervisorRef = CreateActor(
            Context,
            ZeroMqDealerSupervisorActor.GetProps(Context.System),
            "ZeroMqDealerSupervisor"
        );
        actorDependencyResolver.AddActor(ActorRegistry.ZeroMqDealerSupervisorActor,_zeroMqDealerSupervisorRef);

        ReceiveAsync<Messages.Init>(OnStart);
        Receive<UpdaterMessages.TerminateApplication>(OnTerminateApplication);

        Logger.Info("InitActor created successfully in {0} mode", _contextProvider.Mode);
    }

    private async Task OnStart(Messages.Init _)
    {
        // Stays false unless every step completes, so a missing setting, an Ask timeout or an
        // unknown mode all make the finally block reply false.
        var success = false;
        try
        {
            Logger.Info("Step 1: Connecting ZeroMQ Dealer to existing router");
            var socketPath  = _zeroMqConfig.SocketPath;
            var clientId    = _zeroMqConfig.ClientId;
            // A setting of 30 gives a 30-second wait for ClientStarted; if it doesn't arrive, the
            // Ask throws and the catch stops the application.
            var timeout     = TimeSpan.FromSeconds(_zeroMqConfig.ClientStartupTimeOutInSeconds);
            
            if (string.IsNullOrWhiteSpace(socketPath) || string.IsNullOrWhiteSpace(clientId))
            {
                throw new InvalidOperationException("ZeroMQ SocketPath or clientId is not configured");
            }

            // The worker child is created only after the dealer reports ClientStarted, so no
            // worker starts before the connection exists.
            await _zeroMqDealerSupervisorRef.Ask<ZeroMqMessages.ClientStarted>(
                new ZeroMqMessages.StartClient(socketPath, clientId),
                timeout);

            Logger.Info("Step 2: Creating child actor for {0} mode", _contextProvider.Mode);
            
            // Exactly one worker is created per run, and each branch sends its start message right
            // after creating it.
            switch (_contextProvider.Mode)
            {
                case ApplicationMode.CheckUpdate:
                    SetupUpdateCheckerAndDownloadActor();
                    break;
                
                case ApplicationMode.InstallUpdate:
                    SetupInstallUpdateActor();
                    break;
                
                default:
                    throw new InvalidOperationException($"Unknown application mode: {_contextProvider.Mode}");
            }

            success = true;
        }
        catch (Exception e)
        {
            Logger.Error(e, "Failed to initialize Updater in {0} mode", _contextProvider.Mode);
            // Requests host shutdown, but the finally block still answers the sender with false.
            StopApplication();
        }
        finally
        {
            // Runs on success and failure alike, so the Init sender always receives a boolean
            // reply.
            Sender.Tell(success);
        }
    }

    private void OnTerminateApplication(UpdaterMessages.TerminateApplication msg)
    {
        Logger.Info("Received termination request: {0}", msg.Reason);
        // Acknowledges with true once shutdown has been requested.
        StopApplication();
        Sender.Tell(true);
    }

    /// <summary>
    /// Setup for Update Check mode
    /// </summary>
    private void SetupUpdateCheckerAndDownloadActor()
    {
        // Props are built through the same action actor wrapper that the constructor passes to the
        // base class.
        var checkerProps = _actionActorWrapper.CreateProps<UpdateCheckAndDownloadActor>(Context.System);
        var checkerRef = CreateActor(
            Context,
            checkerProps,
            "UpdateCheckAndDownloadActor"
        );
        
        checkerRef.Tell(new UpdaterMessages.StartCheckUpdate());
        Logger.Info("Initialization complete - update check in progress");
    }

    /// <summary>
    /// Setup for Install Update mode
    /// </summary>
    private void SetupInstallUpdateActor()
    {
        var checkerProps = _actionActorWrapper.CreateProps<InstallUpdateService.InstallUpdateActor>(Context.System);
        var checkerRef = CreateActor(
            Context,
            checkerProps,
            "InstallUpdateActor"
        );
        checkerRef.Tell(new UpdaterMessages.StartInstall());
        Logger.Info("Initialization complete - installation in progress");
    }

    /// <summary>
    /// Called through the base class for a critical actor's termination; logs the actor's path and
    /// shuts the host down.
    /// </summary>
    protected override void HandleCriticalActorTermination(IActorRef actorRef)
    {
        Logger.Error("Critical actor terminated in InitActor: {0} - stopping application",
            actorRef.Path);
        StopApplication();
    }
}
