/*
 * Request for one page of active font conflicts from the unified database, chosen by a
 * PaginationInput and carrying an optional reply actor. Only the request type is declared here.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Database.Contracts.ActorMessages
{
    public class GetActiveFontConflicts : IDbRequestMessage
    {
        public GetActiveFontConflicts(
            PaginationInput paginationInput,
            IActorRef? replyTo = null)
        {
            DbId = DbId.UnifiedDb;
            ReplyTo = replyTo;
            PaginationInput = paginationInput;
        }

        public DbId DbId { get; }
        public IActorRef? ReplyTo { get; }
        public PaginationInput PaginationInput { get; }
    }
}
