/*
 * Routes analytics tracking and the offline pause/resume signals from callers to one child worker
 * actor, and logs the batch results that the worker reports back. The worker is created once in
 * the constructor, and only when the analytics service reports at least one enabled provider. With
 * no enabled providers the worker reference is Nobody, so forwarded messages reach no worker.
 * Forward keeps the original sender, so the worker sees the caller rather than this supervisor.
 */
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
    /// <summary>
    /// Set once in the constructor. It is either the single AnalyticsWorker child or Nobody, and it
    /// never changes afterwards.
    /// </summary>
    private readonly IActorRef _workerActor;

    public AnalyticsSupervisorActor(IAnalyticsService analyticsService, IActionActorWrapper actionActorWrapper)
        : base(actionActorWrapper)
    {
        _analyticsService = analyticsService;
        _actionActorWrapper = actionActorWrapper;
        // The worker is created before the handlers are registered, so every forwarding lambda
        // captures an already-assigned reference.
        _workerActor = CreateWorkerActor();

        // Tracking and the offline pause/resume go to the worker, which batches and sends them.
        Receive<TrackEventMessage>(message => _workerActor.Forward(message));
        Receive<PauseAnalyticsFlushMessage>(message => _workerActor.Forward(message));
        Receive<ResumeAnalyticsFlushMessage>(message => _workerActor.Forward(message));
        Receive<BatchFlushedNotification>(message =>
            Logger.Debug("Analytics batch of {0} event(s) flushed, success: {1}", message.EventCount, message.Success));
    }
    
    private IActorRef CreateWorkerActor()
    {
        // A count of zero or less disables batching completely; no worker actor is created at all.
        if (_analyticsService.GetEnabledProvidersCount() <= 0)
        {
            Logger.Info("*************************** No analytics providers enabled. ******************************");
            return ActorRefs.Nobody;
        }
        
        // The props are built through the wrapper, so the worker's constructor dependencies are
        // supplied by that wrapper rather than passed in here.
        var props = _actionActorWrapper.CreateProps<AnalyticsWorkerActor>(Context.System);

        return CreateActor(Context, props, "AnalyticsWorker");
    }
}
