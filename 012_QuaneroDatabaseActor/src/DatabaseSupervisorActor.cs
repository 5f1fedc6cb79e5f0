/*
 * Fronts the database layer as an Akka actor: it creates a CRUD child actor and an audit child
 * actor, and forwards each incoming message to one of them. It also turns the asset repository's
 * collection-change event into a message it sends to itself. Forward keeps the original sender, so
 * a child's reply goes straight back to whoever asked, not through this actor.
 */
using System.Threading.Tasks;
using Akka.Actor;
using Quanero.Database.Actor.Message;
using Quanero.Database.Interface;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Sharable.Common.Message;
using Quanero.Sharable.WrapperInterfaces;
using Akka.DependencyInjection;

#pragma warning disable CS1591

namespace Quanero.Database.Actor
{
    public class DatabaseSupervisorActor : MessageRouterReceiveActor
    {
        /// <summary>
        /// Self is captured once in the constructor because the event handler can run outside
        /// message processing, where Akka does not allow reading the actor context.
        /// </summary>
        private readonly IActorRef self;
        private readonly IActorRef crudDbActor;
        private readonly IActorRef auditDbActor;
        public DatabaseSupervisorActor(IActionActorWrapper actionActorWrapper, IAssetsRepository assetsRepository)
        {
            var crudDbActorProps = CrudDbActor.GetProps(Context.System);
            crudDbActor = actionActorWrapper.CreateActor(Context, crudDbActorProps, nameof(CrudDbActor));
            WatchCriticalActor(crudDbActor);
            var auditDbActorProps = AuditDbActor.GetProps(Context.System);
            auditDbActor = actionActorWrapper.CreateActor(Context, auditDbActorProps, nameof(AuditDbActor));
            self = Self;
            ReceiveAny(HandleAnyMessage);
            // The subscription is made last, after the handler is registered. Each event becomes a
            // ForwardMessage told to this actor, so changes are queued in its mailbox instead of
            // being handled on the thread that raised the event.
            assetsRepository.CollectionChangeEvent += HandledCollectionChangeEvent;
        }

        private Task HandledCollectionChangeEvent(AssetDetailChange change)
        {
            var msg = new ForwardMessage<AssetDetailChange>("AssetCollectionChangeEvent", change);
            self.Tell(msg);
            return Task.CompletedTask;
        }

        private void HandleAnyMessage(object message)
        {
            // Audit inserts are the only type singled out; every other message goes to the CRUD
            // child.
            if (message is Message.Request.Audit.InsertAuditMessage)
            {
                auditDbActor.Forward(message);
                return;
            }

            crudDbActor.Forward(message);
        }

        public static Props GetProps(ActorSystem actorSystem)
        {
            // Props are built through the dependency resolver, so the service provider supplies
            // the wrapper and the repository that the constructor needs.
            return DependencyResolver.For(actorSystem).Props<DatabaseSupervisorActor>();
        }
    }
}
