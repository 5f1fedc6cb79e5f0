/*
 * Creates Akka.NET actors, either as a single actor or as a round-robin pool that resizes itself,
 * from Props. It builds those Props through the Akka dependency-injection resolver of the given
 * actor system, and it sends ask-style requests that await a typed reply.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Routing;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

public class ActionActorWrapper : IActionActorWrapper
{
    public IActorRef CreateActor(IActorRefFactory actorRefFactory, Props actorProps, string actorName) =>
        actorRefFactory.ActorOf(actorProps, actorName);

    /// <summary>
    /// The pool starts with StartupWorkers routees, and the resizer keeps the count between
    /// MinWorkerCount and MaxWorkerCount. All three values come from the WorkerConfig passed in.
    /// </summary>
    public IActorRef CreateActorPoolWithResizer(
        IActorRefFactory actorRefFactory,
        Props actorProps,
        string actorName,
        WorkerConfig workerConfig) =>
        actorRefFactory.ActorOf(
            actorProps.WithRouter(new RoundRobinPool(workerConfig.StartupWorkers, new DefaultResizer(workerConfig.MinWorkerCount, workerConfig.MaxWorkerCount))),
                actorName
        );

    public Props CreateProps<T>(ActorSystem actorSystem) where T : ActorBase
        => DependencyResolver.For(actorSystem).Props<T>();

    public Props CreateProps<T>( ActorSystem actorSystem, params object[] args) where T : ActorBase
        => DependencyResolver.For(actorSystem).Props<T>(args);

    public Task<T> AskActor<T>(IActorRef actor, object message, CancellationToken cancellationToken = default) where T : class
        => actor.Ask<T>(message, cancellationToken);
}
