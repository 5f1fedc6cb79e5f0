using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.Audit.Contracts.Extensions;
using Quanero.Audit.Contracts.Internal.Messages.Commands;
using Quanero.Audit.Contracts.Internal.Messages.Events;
using Quanero.Audit.Contracts.Internal.Messages.Requests;
using Quanero.Database.Contracts;
using Quanero.Database.Contracts.Dto.Internal;
using Quanero.Database.Contracts.Internal.Commands.Ticket;
using Quanero.Database.Contracts.Internal.Events.Event;
using Quanero.Database.Contracts.Internal.Requests.Event;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Dto.Internal;
using Quanero.Shareable.Contracts.Interfaces;
using QuaneroTicket = Quanero.Shareable.Contracts.Dto.Internal.QuaneroTicket;

namespace Quanero.Audit.Actors;

/// <summary>
/// Supervises the audit children. Each factory below builds props through the wrapper and passes
/// the actor's type name to CreateActor.
/// </summary>
public class AuditSupervisorActor : QuaneroSupervisorReceiveActor
{
    private readonly IActionActorWrapper _actionActorWrapper;
    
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
        // The maintenance worker passes false, while the event worker and stream manager pass
        // true, so it starts in the other mode.
        return CreateActor(Context, props, nameof(AuditRequestMaintenanceActor), false);
    }
}
