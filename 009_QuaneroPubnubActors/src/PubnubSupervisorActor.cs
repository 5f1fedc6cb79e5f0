using Akka.Actor;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Pubnub.Actors
{
    /// <summary>
    /// Parent of the PubNub worker and of the pub/sub actor that fans PubNub messages and status
    /// changes out to subscribers; every request sent here goes on to the worker.
    /// </summary>
    public class PubnubSupervisorActor : QuaneroSupervisorReceiveActor
    {
        private readonly IActorRef _pubnubWorker;

        public PubnubSupervisorActor(IActionActorWrapper actionActorWrapper) : base(actionActorWrapper)
        {
            IActorRef pubsubActor = CreateActor(Context,
                actionActorWrapper.CreateProps<PubSubActor>(Context.System), "PubnubPubSubActor");
            _pubnubWorker = CreateActor(Context,
                actionActorWrapper.CreateProps<PubNubWorkerActor>(Context.System, pubsubActor), nameof(PubNubWorkerActor));

            ReceiveAny(message => _pubnubWorker.Forward(message));
        }
    }
}
