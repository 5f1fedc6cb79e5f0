using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.Analytics.Actor;
using Quanero.RestClient.Actor;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.Constants;
using Quanero.Sharable.Common.Extension;

namespace Quanero.RestClient.Actor
{
    /// <summary>
    /// Supervises analytics actors; supervision behaviour comes from
    /// QuaneroSupervisorReceiveActor.
    /// </summary>
    public class AnalyticsSupervisorActor : QuaneroSupervisorReceiveActor
    {
        private readonly IActorRef analyticsClientActor;

        /// <summary>
        /// Creates the analytics worker and hands every analytics request on to it.
        /// </summary>
        public AnalyticsSupervisorActor()
        {
            analyticsClientActor = CreateActor(Context.DiProps<AnalyticsWorker>(), nameof(AnalyticsWorker));
            ReceiveAny(message => analyticsClientActor.Forward(message));
        }

        /// <summary>
        /// Builds Props through the DI resolver so constructor dependencies are injected.
        /// </summary>
        public static Props GetProps(ActorSystem actorSystem)
        {
            return DependencyResolver.For(actorSystem).Props<AnalyticsSupervisorActor>();
        }
    }
}
