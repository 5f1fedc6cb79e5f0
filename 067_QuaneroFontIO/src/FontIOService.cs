/*
 * Hosts an Akka.NET actor system inside the generic host's background-service lifecycle. The
 * constructor builds the system from HOCON settings that route Akka logging to Serilog, plus a
 * resolver setup backed by the host's service provider. ExecuteAsync creates the root InitActor
 * and sends it an Init message. StopAsync terminates the actor system before the base shutdown
 * runs.
 */
using Akka;
using Akka.Actor;
using Akka.Actor.Setup;
using Akka.Configuration;
using Akka.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Quanero.FontIO.Actors;
using Quanero.FontIO.Messages;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Quanero.FontIO
{
    public class FontIOService : BackgroundService
    {
        private readonly ActorSystem actorSystem;

        public FontIOService(IServiceProvider serviceProvider)
        {
            var config = BootstrapSetup.Create()
                .WithConfig(ConfigurationFactory.ParseString(
                @"
                akka{
                    loggers = [""Akka.Logger.Serilog.SerilogLogger, Akka.Logger.Serilog""]
                    stdout-loglevel = ""OFF""
                    loglevel = DEBUG
                    log-config-on-start = on
                    actor
                     {
                      debug
                      {
                            receive = on
                            autoreceive = on
                            lifecycle = on
                            event-stream = on
                            unhandled = on
                            fsm = on
                       }
                      }
                    }"));
            // The resolver setup lets actors obtain services from the host container, so the
            // singletons registered in Program can reach actor constructors.
            var diSetup = DependencyResolverSetup.Create(serviceProvider);
            var actorRegistry = config
                        .And(diSetup);
            actorSystem = ActorSystem.Create("FontIOActorSystem", actorRegistry);
        }

        protected override Task ExecuteAsync(CancellationToken stoppingToken)
        {
            var initProp = InitActor.GetProps(actorSystem);
            var initActor = actorSystem.ActorOf(initProp, "InitActor");
            // The returned task completes at once; the work continues on the actor system's own
            // threads until StopAsync terminates it.
            initActor.Tell(new Init());

            return Task.CompletedTask;
        }

        public override async Task StopAsync(CancellationToken cancellationToken)
        {
            // Awaiting termination before the base call means the actors have shut down before the
            // hosted service reports itself stopped.
            await actorSystem.Terminate();
            await base.StopAsync(cancellationToken);
        }
    }
}
