/*
 * Request and response for fetching the font activation requests for one correlation id from the
 * unified database. The response returns them as a list, or an exception with an empty list.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages
{
    public class GetActivationRequestsByCorrelationIdMessage : IDbRequestMessage
    {
        public GetActivationRequestsByCorrelationIdMessage(
            string correlationId,
            IActorRef? replyTo = null)
        {
            DbId = DbId.UnifiedDb;
            ReplyTo = replyTo;
            CorrelationId = correlationId;
        }

        public DbId DbId { get; }
        public IActorRef? ReplyTo { get; }
        public string CorrelationId { get; }
    }

    public class GetActivationRequestsByCorrelationIdResponse : IDbResponseMessage
    {
        public GetActivationRequestsByCorrelationIdResponse(IList<FontActivationRequest> requests)
        {
            DbId = DbId.UnifiedDb;
            Requests = requests;
        }

        /// <summary>
        /// The failure constructor chains through the success one, so DbId is assigned once there
        /// and Requests is an empty list rather than null.
        /// </summary>
        public GetActivationRequestsByCorrelationIdResponse(Exception exception)
            : this(new List<FontActivationRequest>())
        {
            Exception = exception;
        }

        public DbId DbId { get; }
        public IList<FontActivationRequest> Requests { get; }
        public Exception? Exception { get; }
    }
}
