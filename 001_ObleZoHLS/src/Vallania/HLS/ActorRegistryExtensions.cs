using Microsoft.Extensions.DependencyInjection;
using ObleZo.HLS.Abstract;

namespace Vallania.HLS
{
    /// <summary>
    /// Makes the actor paths known to the actors that look others up by path (the launcher's
    /// setup workers find the version database actor through it).
    /// </summary>
    public static class ActorRegistryExtensions
    {
        public static IServiceCollection AddActorRegistry(this IServiceCollection services, IActorPathHelper actorPathHelper) =>
            services.AddSingleton(actorPathHelper);
    }
}
