/*
 * Request and response for getting the activation ids that are out of sync in the unified
 * database, optionally narrowed by an ActivationType. The response returns them as a set of
 * strings, or an exception with an empty set.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages
{
    public class GetActivationIdsNotInSyncMessage : IDbRequestMessage
    {
        public GetActivationIdsNotInSyncMessage(
            ActivationType? activationType = null,
            IActorRef? replyTo = null)
        {
            DbId = DbId.UnifiedDb;
            ReplyTo = replyTo;
            ActivationType = activationType;
        }

        public DbId DbId { get; }
        public IActorRef? ReplyTo { get; }
        public ActivationType? ActivationType { get; }
    }

    public class GetActivationIdsNotInSyncResponse : IDbResponseMessage
    {
        public GetActivationIdsNotInSyncResponse(ISet<string> activationIds)
        {
            DbId = DbId.UnifiedDb;
            ActivationIds = activationIds;
        }

        /// <summary>
        /// Chaining with a new empty HashSet keeps ActivationIds non-null and DbId set when a
        /// failure is reported.
        /// </summary>
        public GetActivationIdsNotInSyncResponse(Exception exception) : this(new HashSet<string>())
        {
            Exception = exception;
        }

        public DbId DbId { get; }
        public ISet<string> ActivationIds { get; }
        public Exception? Exception { get; }
    }
}
