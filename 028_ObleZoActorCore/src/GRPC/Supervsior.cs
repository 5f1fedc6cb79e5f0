/*
 * Creates and watches one worker child, forwards server-start messages to it, and restarts it on
 * any failure. Once the child terminates, the supervisor stops itself as well.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using ObleZo.Actor.Core.Messages.GRPC;
using System;

namespace ObleZo.Actor.Core.GRPC
{
    /// <summary>
    /// Supervises the worker actor to recover from error 
    /// </summary>
    public class Supervsior : ReceiveActor
    {
        /// <summary>
        /// Together with timeRange, this allows at most three restarts within sixty seconds. A
        /// fourth failure in that window stops the worker instead of restarting it.
        /// </summary>
        private const int retryCount = 3;

        private readonly TimeSpan timeRange = TimeSpan.FromSeconds(60);

        private readonly IActorRef workerActor;
        private readonly ILoggingAdapter logger = Context.GetLogger();

        public Supervsior()
        {
            var props = Worker.GetProps(Context.System);
            workerActor = Context.ActorOf(props, "GRPCServiceWorkerActor");
            // Watching makes the worker's stop arrive here as a Terminated message, which is
            // handled below.
            Context.Watch(workerActor);
            Receive<StartGrpcServer>(HandleStartGrpcServer);
            Receive<Terminated>(HandleTerminationMessage);
        }

        private Directive GetDirective(Exception ex)
        {
            logger.Error(ex, "Error while starting grpc server");
            // Every exception is logged and answered with a restart, whatever its type.
            return Directive.Restart;
        }

        protected override SupervisorStrategy SupervisorStrategy()
        {
            return new OneForOneStrategy(retryCount, timeRange, Decider.From(GetDirective));
        }

        private void HandleStartGrpcServer(StartGrpcServer msg)
        {
            // Forward keeps the original sender as the sender of the message.
            workerActor.Forward(msg);
        }

        private void HandleTerminationMessage(Terminated l)
        {
            Context.Stop(Self);
        }

        public static Props GetProps(ActorSystem actorSystem)
        {
            return DependencyResolver.For(actorSystem).Props<Supervsior>();
        }
    }
}
