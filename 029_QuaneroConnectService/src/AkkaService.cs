/*
 * Hosts the service's actor system for one of three application modes, building on a base class
 * that handles single-instance locking and host lifetime. The mode from the context provider
 * drives three things: the single-instance identity, whether the lock check runs at all, and which
 * init actor is created. When OnLockAcquired is called, it creates the init actor for the mode and
 * sends it an Init message. Starting and stopping are only logged here.
 */
using Akka.Actor;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Quanero.ConnectService.Abstract;
using Quanero.ConnectService.Actors.Messages;
using Quanero.ConnectService.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.SingleInstance;
using Quanero.Shareable.Core.Services;

namespace Quanero.ConnectService;

public class AkkaService : AkkaServiceBase
{
    private readonly IConnectBSContextProvider _contextProvider;
    private readonly IBuildInfo _buildInfo;
    private readonly ILogger<AkkaService> _logger;

    public AkkaService(IServiceProvider serviceProvider, IConnectBSContextProvider contextProvider,
        ILogger<AkkaService> logger, IConfiguration configuration, IBuildInfo buildInfo,
        ISingleInstanceFactory singleInstanceFactory,
        IHostApplicationLifetime hostApplicationLifetime)
        : base(serviceProvider, configuration, singleInstanceFactory, hostApplicationLifetime)
    {
        _contextProvider = contextProvider;
        _buildInfo = buildInfo;
        _logger = logger;
    }

    protected override SingleInstanceOptions GetSingleInstanceOptions()
    {
        // The mode's name is carried in the options alongside the fixed service name, and the lock
        // is scoped to the current session only.
        return new SingleInstanceOptions
        {
            ServiceName = "ConnectService",
            Mode = _contextProvider.Mode.ToString(),
            Scope = InstanceScope.CurrentSessionOnly
        };
    }

    protected override ILogger<AkkaService> Logger => _logger;

    protected override bool IsSingleInstanceCheckEnabled()
    {
        // Uninstaller mode skips the single-instance check; every other mode value performs it,
        // including ones GetActorProps does not support.
        return _contextProvider.Mode != ApplicationMode.UNINSTALLER;
    }

    protected override void OnStarting()
    {
        Logger.LogInformation(
            "=========================================== Starting {Mode} with Environment: {Env} ===================================================",
            _contextProvider.Mode, _buildInfo.Environment);
    }

    protected override void OnLockAcquired()
    {
        // Start init actor
        var actorProps = GetActorProps();
        // The actor name is fixed, so a second call within the same actor system would collide
        // with the existing "InitActor" name and Akka would reject it.
        var initActorRef = ActorSystem.ActorOf(actorProps, "InitActor");
        initActorRef.Tell(new Init());
    }

    protected override void OnStopping()
    {
        Logger.LogInformation(
            "=========================================== Stopping {Mode} ===================================================",
            _contextProvider.Mode);
    }

    private Props GetActorProps()
    {
        // An unlisted mode throws NotSupportedException before any actor exists, and that
        // exception leaves OnLockAcquired.
        return _contextProvider.Mode switch
        {
            ApplicationMode.UNINSTALLER => Actors.Uninstaller.InitActor.GetProps(ActorSystem),
            ApplicationMode.SERVICE => Actors.Service.InitActor.GetProps(ActorSystem),
            ApplicationMode.UserLogon => Actors.UserLogon.InitActor.GetProps(ActorSystem),
            _ => throw new NotSupportedException($"Mode {_contextProvider.Mode} not supported while creating InitActor")
        };
    }
}
