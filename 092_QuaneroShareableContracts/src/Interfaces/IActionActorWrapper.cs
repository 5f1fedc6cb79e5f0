/*
 * Declares Akka.NET actor creation and ask operations. Props built by CreateProps go to
 * CreateActor or to CreateActorPoolWithResizer, which takes a WorkerConfig for the pool.
 */
using System.Threading;
using System.Threading.Tasks;
using Akka.Actor;
using Quanero.Shareable.Contracts.Configurations;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IActionActorWrapper
{
    IActorRef CreateActor(IActorRefFactory actorRefFactory, Props actorProps, string actorName);
    IActorRef CreateActorPoolWithResizer(IActorRefFactory actorRefFactory, Props actorProps, string actorName, WorkerConfig workerConfig);
    Props CreateProps<T>(ActorSystem system) where T : ActorBase;
    Props CreateProps<T>(ActorSystem actorSystem, params object[] args) where T : ActorBase;
    /// <summary>
    /// T must be a reference type, and the ask can be cancelled through the token.
    /// </summary>
    Task<T> AskActor<T>(IActorRef actor, object message, CancellationToken cancellationToken = default) where T : class;
}
