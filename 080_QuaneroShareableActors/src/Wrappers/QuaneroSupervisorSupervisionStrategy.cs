/*
 * Base actor whose one-for-one strategy restarts only the failing child on any exception. After
 * three restarts within thirty seconds, Akka stops that child.
 */
using Akka.Actor;

namespace Quanero.Shareable.Actors.Wrappers;

public abstract class QuaneroSupervisorSupervisionStrategy : ReceiveActor
{
    private readonly TimeSpan _timeRange = TimeSpan.FromSeconds(30);
    private const int RetryCount = 3;

    private static Directive GetDirective(Exception ex)
    {
        return Directive.Restart;
    }
    
    protected override SupervisorStrategy SupervisorStrategy()
    {
        return new OneForOneStrategy(RetryCount, _timeRange,
            Decider.From(GetDirective));
    }
}
