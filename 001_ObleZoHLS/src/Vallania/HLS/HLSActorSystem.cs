using Akka.Actor;
using Akka.Configuration;
using Akka.DependencyInjection;
using Microsoft.Extensions.Hosting;
using ObleZo.HLS.Abstract;
using ObleZo.HLS.Actors.Messages;
using ObleZo.HLS.Enums;
using Serilog;

namespace Vallania.HLS
{
    /// <summary>
    /// Hosts the HLS actor system for the host's lifetime. It creates the entry actor of the mode
    /// the process was started in (--service, --launcher, --uninstaller, --setup) under
    /// /user/InitActor and sends it Init; the entry actor builds the rest and stops the host when it
    /// is done.
    /// </summary>
    public class HLSActorSystem : BackgroundService
    {
        private readonly ActorSystem actorSystem;
        private readonly IHLSContextProvider hlsContextProvider;
        private readonly IHostApplicationLifetime applicationLifetime;

        public HLSActorSystem(IServiceProvider serviceProvider, IHLSContextProvider hlsContextProvider, IHostApplicationLifetime applicationLifetime)
        {
            this.hlsContextProvider = hlsContextProvider;
            this.applicationLifetime = applicationLifetime;
            // Actor logging goes through Serilog, with console output off.
            var config = BootstrapSetup.Create()
                .WithConfig(ConfigurationFactory.ParseString(
                @"
                akka{
                    loggers = [""Akka.Logger.Serilog.SerilogLogger, Akka.Logger.Serilog""]
                    stdout-loglevel = ""OFF""
                    loglevel = DEBUG
                    log-dead-letters = off
                    }"));
            var diSetup = DependencyResolverSetup.Create(serviceProvider);
            actorSystem = ActorSystem.Create("HLSActorSystem", config.And(diSetup));
        }

        protected override Task ExecuteAsync(CancellationToken stoppingToken)
        {
            Props initProps = hlsContextProvider.Mode switch
            {
                ApplicationMode.SERVICE => ObleZo.HLS.Actors.Service.InitActor.GetProps(actorSystem),
                ApplicationMode.LAUNCHER => ObleZo.HLS.Actors.Launcher.InitActor.GetProps(actorSystem),
                ApplicationMode.UNINSTALLER => ObleZo.HLS.Actors.Uninstaller.InitActor.GetProps(actorSystem),
                ApplicationMode.SETUP => ObleZo.HLS.Actors.Setup.InitActor.GetProps(actorSystem),
                _ => null
            };
            if (initProps == null)
            {
                Log.Error("No entry actor for application mode {Mode}", hlsContextProvider.Mode);
                applicationLifetime.StopApplication();
                return Task.CompletedTask;
            }
            Log.Information("Starting HLS in {Mode} mode", hlsContextProvider.Mode);
            var initActor = actorSystem.ActorOf(initProps, "InitActor");
            initActor.Tell(new Init());
            return Task.CompletedTask;
        }

        public override async Task StopAsync(CancellationToken cancellationToken)
        {
            await actorSystem.Terminate();
            await base.StopAsync(cancellationToken);
        }
    }
}
