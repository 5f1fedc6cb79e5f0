/*
 * Bridges a gRPC server into the actor system. The constructor registers a callback that wraps
 * each incoming fire-and-forget request, tagged with its type, in a forward message sent to this
 * actor. A StartServer message starts the server and replies true to its sender. Start failures
 * are logged and rethrown, and the server is stopped when the actor stops.
 */
using System;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Dispatch;
using Akka.Event;
using Quanero.Grpc.Actor.Messages;
using Quanero.GrpcServer.Interface;
using Quanero.Sharable.Common.Abstract;
using DependencyResolver = Akka.DependencyInjection.DependencyResolver;

namespace Quanero.Grpc.Actor;

public class GrpcActor : MessageRouterReceiveActor, IWithUnboundedStash, IRequiresMessageQueue<IUnboundedDequeBasedMessageQueueSemantics>
{
    private readonly IGrpcServer grpcServer;
    private readonly IActorRef self;
    public IStash Stash { get; set; }
    private readonly ILoggingAdapter logger = Context.GetLogger();

    public GrpcActor(IGrpcServer grpcServer)
    {
        this.grpcServer = grpcServer;

        // Self is only valid inside the actor's context, so it is kept in a field for the
        // callback, which runs outside message handling.
        self = Self;
        
        grpcServer.RegisterCallbackToReceiveGrpcEvent(ExecuteAsync);

        ReceiveAsync<StartServer>(HandleStartServer);
    }

    private async Task HandleStartServer(StartServer _)
    {
        try
        {
            Stash?.Stash();
            await grpcServer.Start();
            Sender.Tell(true);
            Stash?.ClearStash();
        }
        catch (Exception exception)
        {
            logger.Error(exception, "Error while starting grpc server");
            // Rethrowing hands the failure to the supervisor's strategy.
            throw;
        }
    }
    
    private Task ExecuteAsync(global::GrpcServices.FireAndForgetRequest request)
    {
        var forwardMessage = new Sharable.Common.Message.ForwardMessage<global::GrpcServices.FireAndForgetRequest>(request.Type, request);
        self.Tell(forwardMessage);
        return Task.CompletedTask;
    }

    protected override void PreStart()
    {
        Stash?.UnstashAll();
        base.PreStart();
    }

    protected override void PostStop()
    {
        grpcServer.Stop();
        base.PostStop();
    }

    public static Props GetProps(ActorSystem actorSystem)
    {
        return DependencyResolver.For(actorSystem).Props<GrpcActor>();
    }
}
