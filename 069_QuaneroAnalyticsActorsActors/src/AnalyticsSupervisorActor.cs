using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Analytics.Contracts.ActorMessages;
using Quanero.Analytics.Contracts.Config;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Analytics.Actors.Actors;

public sealed class AnalyticsSupervisorActor: QuaneroSupervisorReceiveActor
{
    private readonly IAnalyticsService _analyticsService;
    private readonly IActionActorWrapper _actionActorWrapper;
    
    private IActorRef CreateWorkerActor()
    {
        // With no enabled providers no worker is created and Nobody is returned, so messages sent
        // to this reference are discarded rather than queued anywhere.
        if (_analyticsService.GetEnabledProvidersCount() <= 0)
        {
            Logger.Info("*************************** No analytics providers enabled. ******************************");
            return ActorRefs.Nobody;
        }
        
        var props = _actionActorWrapper.CreateProps<AnalyticsWorkerActor>(Context.System);

        return CreateActor(Context, props, "AnalyticsWorker");
    }
}
