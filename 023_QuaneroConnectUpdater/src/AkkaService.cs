/*
 * Hosts the updater's actor system as a per-user single-instance service named ConnectUpdater,
 * logging the environment and mode on start and a banner on stop. Once the single-instance lock is
 * acquired, it creates a top-level InitActor through the actor wrapper and sends it an Init
 * message, which is the only step here that starts update work.
 */
using Akka.Actor;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Quanero.ConnectUpdater.Abstract;
using Quanero.ConnectUpdater.Actors.Messages;
using Quanero.ConnectUpdater.Actors.Services;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.SingleInstance;
using Quanero.Shareable.Core.Services;
using System;

namespace Quanero.ConnectUpdater;

public class AkkaService : AkkaServiceBase
{
    private readonly IUpdaterContextProvider _contextProvider;
    private readonly IBuildInfo _buildInfo;
    private readonly IActionActorWrapper _actionActorWrapper;

    private readonly ILogger<AkkaService> _logger;

    public AkkaService(
        IServiceProvider serviceProvider,
        IUpdaterContextProvider contextProvider,
        ILogger<AkkaService> logger,
        IConfiguration configuration,
        IBuildInfo buildInfo,
        ISingleInstanceFactory singleInstanceFactory,
        IHostApplicationLifetime hostApplicationLifetime,
        IActionActorWrapper actionActorWrapper)
        : base(serviceProvider, configuration, singleInstanceFactory, hostApplicationLifetime)
    {
        _contextProvider = contextProvider;
        _buildInfo = buildInfo;
        _logger = logger;
        _actionActorWrapper = actionActorWrapper;
    }

    /// <summary>
    /// The name and scope returned here identify the single-instance check, and the PerUser scope
    /// keys that instance to the current user.
    /// </summary>
    protected override SingleInstanceOptions GetSingleInstanceOptions()
    {
        return new SingleInstanceOptions
        {
            ServiceName = "ConnectUpdater",
            Scope = InstanceScope.PerUser
        };
    }

    protected override ILogger<AkkaService> Logger => _logger;

    protected override void OnStarting()
    {
        Logger.LogInformation("=========================================== Starting Connect Updater With Env {Env} And Mode {Mode} ===================================================", _buildInfo.Environment, _contextProvider.Mode);
    }

    protected override void OnLockAcquired()
    {
        var initProps = _actionActorWrapper.CreateProps<InitActor>(ActorSystem);
        // The actor name must be unique among top-level actors in this ActorSystem, so Akka.NET
        // rejects a second InitActor created under the same name.
        var initRef = _actionActorWrapper.CreateActor(ActorSystem, initProps, "InitActor");
        // Tell is fire-and-forget, so this hook returns at once and the Init work runs on the
        // actor.
        initRef.Tell(new Init());
    }

    protected override void OnStopping()
    {
        Logger.LogInformation("=========================================== Connect Updater Stopped ===================================================");
    }
}
