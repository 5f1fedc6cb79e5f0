/*
 * Starts the injected gRPC server when told to, and keeps the start request so that a failed start
 * runs again after a restart. The stash holds the message while the awaited start runs. A restart
 * puts the message back, and stopping cancels the server through the shared token.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Dispatch;
using Akka.Event;
using ObleZo.Actor.Core.Messages.GRPC;
using ObleZo.Utilities.Abstract;
using System.Threading;
using System.Threading.Tasks;

namespace ObleZo.Actor.Core.GRPC
{
    /// <summary>
    /// This actor will start the grpc server and server the incoming request 
    /// </summary>
    public class Worker: ReceiveActor,IWithUnboundedStash, IRequiresMessageQueue<IUnboundedDequeBasedMessageQueueSemantics>
    {
        private readonly ILoggingAdapter logger = Context.GetLogger();
        private readonly IGrpcServer grpcServer;
        private readonly CancellationTokenSource cancellationTokenSource;
        public IStash Stash { get; set; }

        public Worker(IGrpcServer server)
        {
            grpcServer = server;
            cancellationTokenSource = new CancellationTokenSource();
            ReceiveAsync<StartGrpcServer>(HandleStartGrpcServerMessage);
        }

        private async Task HandleStartGrpcServerMessage(StartGrpcServer _)
        {
            // Stashing first means that if Start throws, PreRestart can unstash this message and
            // the restarted worker receives it again.
            Stash.Stash();
            await grpcServer.Start(cancellationTokenSource.Token); 
            // This is reached only when Start completes without throwing, so the kept message is
            // dropped.
            Stash.ClearStash();
        }

        protected override void PreRestart(System.Exception reason, object message)
        {
            Stash.Unstash();
            logger.Error(reason, "Actor is restarting");
            base.PreRestart(reason, message);
        }

        protected override void PostStop()
        {
            // Signals the token that was passed to Start.
            cancellationTokenSource.Cancel();
            base.PostStop();
        }

        public static Props GetProps(ActorSystem system)
        {
            return DependencyResolver.For(system).Props<Worker>();
        }
    }
}
