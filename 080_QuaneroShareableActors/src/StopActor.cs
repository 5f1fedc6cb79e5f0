/*
 * Handles stop requests one at a time. In Idle it takes a RequestStopActor, watches and stops the
 * target, and switches to Busy. Requests that arrive while Busy are stashed. When Terminated
 * arrives, the original requester gets ResponseStopActor(null), the actor returns to Idle, and the
 * stashed requests are replayed in order.
 */
using Akka.Actor;
using Akka.Dispatch;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Shareable.Actors;

  
public class StopActor : ReceiveActor, IWithUnboundedStash, IRequiresMessageQueue<IUnboundedDequeBasedMessageQueueSemantics> 
{
    public IStash Stash { get; set; } = null!;
    private IActorRef? _sender;

    public StopActor()
    {
        Become(Idle);
    }

    private void Idle()
    {
        Stash?.UnstashAll();
  
        Receive<RequestStopActor>(HandleRequestStopActor);
    }

    private void Busy()
    {
        Receive<RequestStopActor>(HandleRequestStopActorWhileBusy);
        Receive<Terminated>(HandleTermination);
    }

    private void HandleTermination(Terminated msg)
    {
        var sender = _sender;
        if (sender != null)
            sender.Tell(new ResponseStopActor(null));

        _sender = null;
        Become(Idle);
    }

    private void HandleRequestStopActor(RequestStopActor msg)
    {
        Become(Busy);
        // Sender is captured now because when Terminated is handled, Sender no longer refers to
        // the requester.
        _sender = Sender;
        Context.Watch(msg.ActorToStop);
        Context.Stop(msg.ActorToStop);
    }

    private void HandleRequestStopActorWhileBusy(RequestStopActor c)
        => Stash.Stash();
}
