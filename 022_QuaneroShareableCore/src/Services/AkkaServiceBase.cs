/*
 * A hosted background service base that builds an Akka ActorSystem at construction from the
 * AkkaConfiguration section and the DI provider. On start it takes a single-instance lock before
 * handing control to the subclass. ExecuteAsync calls OnStarting, then either calls OnLockAcquired
 * or stops the host when the lock is refused. StopAsync terminates the actor system, releases and
 * disposes the lock manager, and then calls OnStopped. Subclasses supply the logger, the lock
 * options and the work done once the lock is held.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Configuration;
using Akka.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.SingleInstance;

namespace Quanero.Shareable.Core.Services;

public abstract class AkkaServiceBase : BackgroundService
{
    protected abstract ILogger Logger { get; }
    private readonly ISingleInstanceManager _singleInstanceManager;
    private readonly IHostApplicationLifetime _hostApplicationLifetime;

    protected ActorSystem ActorSystem { get; }

    protected AkkaServiceBase(
        IServiceProvider serviceProvider,
        IConfiguration configuration,
        ISingleInstanceFactory singleInstanceFactory,
        IHostApplicationLifetime hostApplicationLifetime)
    {
        // The factory picks the manager type by platform; this class owns the manager and disposes
        // it in StopAsync.
        _singleInstanceManager = singleInstanceFactory.CreateDefaultManager();
        _hostApplicationLifetime = hostApplicationLifetime;

        // Missing keys fall back to log level DEBUG, debug logging off and the system name
        // AkkaActorSystem.
        var akkaConfig = configuration.GetSection("AkkaConfiguration");
        var actorSystemName = GetActorSystemName(akkaConfig);
        var logLevel = akkaConfig.GetValue<string>("LogLevel") ?? "DEBUG";
        var enableDebug = akkaConfig.GetValue<bool>("EnableDebug") ? "on" : "off";

        // Console output is off and Akka logs go through the Serilog logger. EnableDebug switches
        // the config dump at start and the receive, autoreceive, lifecycle and event-stream debug
        // logging together.
        var akkaHocon = $@"
        akka {{
          loggers = [""Akka.Logger.Serilog.SerilogLogger, Akka.Logger.Serilog""]
          stdout-loglevel = ""OFF""
          loglevel = {logLevel}
          log-config-on-start = {enableDebug}
          log-dead-letters = off
          log-dead-letters-during-shutdown = off
          actor {{
            debug {{
              receive = {enableDebug}
              autoreceive = {enableDebug}
              lifecycle = {enableDebug}
              event-stream = {enableDebug}
              unhandled = off
            }}
          }}
        }}";

        var bootstrap = BootstrapSetup
            .Create()
            .WithConfig(ConfigurationFactory.ParseString(akkaHocon));

        // The DI setup is combined with the bootstrap so actors can resolve services from the same
        // provider.
        var diSetup = DependencyResolverSetup.Create(serviceProvider);
        var actorSystemSetup = bootstrap.And(diSetup);
        // The actor system is created here, so it exists before ExecuteAsync and the
        // single-instance check run.
        ActorSystem = ActorSystem.Create(actorSystemName, actorSystemSetup);
    }

    protected void StopApplication()
    {
        _hostApplicationLifetime.StopApplication();
    }

    protected virtual void OnStarting()
    {
    }

    protected virtual void OnStopping()
    {
    }

    protected virtual void OnStopped()
    {
        Logger.LogInformation("=========================================== Stopped Service ===================================================");
    }

    protected abstract SingleInstanceOptions GetSingleInstanceOptions();
    /// <summary>
    /// Called from ExecuteAsync with no await before it, so host startup does not finish until it
    /// returns.
    /// </summary>
    protected abstract void OnLockAcquired();

    /// <summary>
    /// Overriding this to return false skips the lock and calls OnLockAcquired directly.
    /// </summary>
    protected virtual bool IsSingleInstanceCheckEnabled() => true;

    protected override Task ExecuteAsync(CancellationToken stoppingToken)
    {
        OnStarting();

        // Checked after OnStarting, so a token already cancelled still runs OnStarting and then
        // throws.
        stoppingToken.ThrowIfCancellationRequested();

        if (!IsSingleInstanceCheckEnabled())
        {
            OnLockAcquired();
            return Task.CompletedTask;
        }

        var options = GetSingleInstanceOptions();
        var lockResult = _singleInstanceManager.Acquire(options);
        // Another running instance is logged without an exception, while a lock error is logged
        // with one; both stop the whole host.
        if (!lockResult.IsLockAcquired)
        {
            if (lockResult.IsOtherInstanceRunning)
                Logger.LogWarning("Another instance of {ServiceName} is already running. Exiting.", options.ServiceName);
            else
                Logger.LogWarning(lockResult.Error, "Failed to acquire single instance lock");

            StopApplication();
            return Task.CompletedTask;
        }

        Logger.LogInformation("Single instance lock acquired successfully");
        OnLockAcquired();
        return Task.CompletedTask;
    }

    /// <summary>
    /// The actors stop before the lock is freed, so a new instance cannot take the lock while this
    /// one's actors still run. OnStopped runs last, after the base stop.
    /// </summary>
    public override async Task StopAsync(CancellationToken cancellationToken)
    {
        OnStopping();
        await ActorSystem.Terminate();
        // Release is needed only when the lock is held, since a refused or skipped acquire leaves
        // nothing to free; Dispose runs either way.
        if (_singleInstanceManager.IsLockHeld)
        {
            Logger.LogInformation("Releasing single instance lock");
            _singleInstanceManager.Release();
        }
        _singleInstanceManager.Dispose();
        await base.StopAsync(cancellationToken);

        OnStopped();
    }

    private static string GetActorSystemName(IConfigurationSection akkaConfig)
    {
        var actorSystemName = akkaConfig.GetValue<string>("ActorSystemName") ?? "AkkaActorSystem";
        return actorSystemName;
    }
}
