using Akka.Actor;
using Akka.DependencyInjection;

namespace Quanero.Sharable.Common.Extension;

public static class ActorContextExtension
{
    /// <summary>
    /// Props of an actor whose constructor dependencies come from the service container; args
    /// fill the parameters the container does not hold.
    /// </summary>
    public static Props DiProps<TActor>(this IActorContext context, params object[] args) where TActor : ActorBase
    {
        return DependencyResolver.For(context.System).Props<TActor>(args);
    }
}
