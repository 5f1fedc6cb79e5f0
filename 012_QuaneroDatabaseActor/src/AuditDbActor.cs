/*
 * Stores audit reports as an Akka actor: each InsertAuditMessage it receives goes to the injected
 * repository's Insert, and GetProps builds the actor through the actor system's dependency
 * resolver, which supplies that repository.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Actor.Message.Request.Audit;
using Quanero.Database.Interface;
using Akka.DependencyInjection;

namespace Quanero.Database.Actor;

public class AuditDbActor : ReceiveActor
{
    
    #region field
    
    private readonly ILoggingAdapter logger = Context.GetLogger();
    private IAuditRepository auditRepository;
    
    #endregion
    
    public AuditDbActor(IAuditRepository auditRepository)
    {
        this.auditRepository = auditRepository;
        // Receive handlers must be registered during construction, so this call stays in the
        // constructor.
        AddMessageHandlers();
    }
    
    private void HandleInsertAuditMessage(InsertAuditMessage message)
    {
        // No reply is sent to the sender.
        auditRepository.Insert(message.Report);
    }
    
    private void AddMessageHandlers()
    {
        Receive<InsertAuditMessage>(HandleInsertAuditMessage);
    }

    public static Props GetProps(ActorSystem actorSystem)
    {
        // The repository constructor argument comes from the resolver.
        var props = DependencyResolver.For(actorSystem).Props<AuditDbActor>();
        return props;
    }
}
