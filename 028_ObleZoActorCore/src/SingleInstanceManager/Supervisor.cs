/*
 * Parent of the single-instance worker. It picks the macOS or Windows worker from the platform
 * that ISystemInfo reports, forwards each RequestInstanceCheck to it, and stops itself when the
 * worker terminates. Its supervision strategy stops the worker on path-too-long and not-supported
 * errors and restarts it on any other error.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using ObleZo.Actor.Core.Messages.SingleInstanceManager;

namespace ObleZo.Actor.Core.SingleInstanceManager;

public class Supervisor : ReceiveActor
{
    private readonly IActorRef _workerActor;

    public Supervisor(IServiceProvider serviceProvider)
    {
        var scope = serviceProvider.CreateScope();
        ISystemInfo systemInfo = scope.ServiceProvider.GetRequiredService<ISystemInfo>();

        // Any platform other than MAC or WIN throws here, so the supervisor itself fails to start.
        var props = systemInfo.Platform switch
        {
            PLATFORM.MAC => Mac.Worker.GetProps(Context.System),
            PLATFORM.WIN => Win.Worker.GetProps(Context.System),
            _ => throw new PlatformNotSupportedException()
        };

        _workerActor = Context.ActorOf(props, "SingletonWorkerActor");
        Context.Watch(_workerActor);

        Receive<RequestInstanceCheck>(OnRequestInstanceCheck);
        Receive<Terminated>(_ =>
        {
            Context.Stop(Self);
        });
    }

    private void OnRequestInstanceCheck(RequestInstanceCheck message)
    {
        // Forward keeps the original sender, so the worker's reply goes straight to the requester.
        _workerActor.Forward(message);
    }

    private Directive GetDirective(Exception ex) => ex switch
    {
        PathTooLongException => Directive.Stop,
        NotSupportedException => Directive.Stop,
        _ => Directive.Restart,       
    };
    protected override SupervisorStrategy SupervisorStrategy()
    {
        // More than five restarts within one minute make Akka stop the worker, and the resulting
        // Terminated then stops this supervisor too.
        return new OneForOneStrategy(
                    maxNrOfRetries: 5,
                    withinTimeRange: TimeSpan.FromMinutes(1),
                    decider: Decider.From(GetDirective)
                    );
    }

    public static Props GetProps(ActorSystem system)
    {
        return DependencyResolver.For(system).Props<Supervisor>();
    }
}
