/*
 * Builds three child actors when the supervisor is constructed and routes incoming audit messages
 * to them, so callers talk only to the supervisor. Audit events go to the event worker, and halt
 * and resume messages go to the stream manager.
 */
using Akka.Actor;
using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Audit.Actors;

public class AuditSupervisorActor : QuaneroSupervisorReceiveActor
{
    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly IActorRef _eventWorker;
    private readonly IActorRef _streamManager;
    /// <summary>
    /// No message handled here is routed to this child; the supervisor only holds its reference.
    /// </summary>
    private readonly IActorRef _maintenanceActor;

    public AuditSupervisorActor(IActionActorWrapper actionActorWrapper) : base(actionActorWrapper)
    {
        _actionActorWrapper = actionActorWrapper;
        // The children are created before the handlers are registered, so every field is set
        // before any message can be handled.
        _eventWorker = CreateEventWorker();
        _streamManager = CreateStreamManager();
        _maintenanceActor = CreateMaintenanceActor();

        // Events are stored by the worker; the stream manager sends what is stored and is halted
        // while offline.
        Receive<AuditActorMessages.SendAuditEvent>(message => _eventWorker.Forward(message));
        // Forward keeps the original sender, so any reply goes straight to the caller and not
        // through the supervisor.
        Receive<HaltAuditProcessing>(message => _streamManager.Forward(message));
        Receive<ResumeAuditProcessing>(message => _streamManager.Forward(message));
    }
    
    private IActorRef CreateEventWorker()
    {
        Props props = _actionActorWrapper.CreateProps<AuditEventWorkerActor>(Context.System);
        return CreateActor(Context, props, nameof(AuditEventWorkerActor), true);
    }
    
    private IActorRef CreateStreamManager()
    {
        Props props = _actionActorWrapper.CreateProps<AuditStreamManager>(Context.System);
        return CreateActor(Context, props, nameof(AuditStreamManager), true);
    }
    
    private IActorRef CreateMaintenanceActor()
    {
        Props props = _actionActorWrapper.CreateProps<AuditRequestMaintenanceActor>(Context.System);
        // Unlike the other two children, this one is created with the final flag set to false.
        return CreateActor(Context, props, nameof(AuditRequestMaintenanceActor), false);
    }
}
