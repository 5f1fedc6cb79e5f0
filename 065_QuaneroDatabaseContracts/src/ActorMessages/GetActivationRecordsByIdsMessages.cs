/*
 * Request and response for loading font activation records by id from the unified database. The
 * constructor's ids parameter is stored as ActivationIds. The response returns a dictionary from
 * string keys to FontActivationRecord, or an exception with an empty dictionary.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages
{
    public class GetActivationRecordsByIds : IDbRequestMessage
    {
        public GetActivationRecordsByIds(
            IEnumerable<string> ids,
            IActorRef? replyTo = null)
        {
            DbId = DbId.UnifiedDb;
            ReplyTo = replyTo;
            // The ids sequence is stored as given, not copied, so a lazy sequence passed here is
            // enumerated by whoever reads ActivationIds.
            ActivationIds = ids;
        }

        public DbId DbId { get; }
        public IActorRef? ReplyTo { get; }
        public IEnumerable<string> ActivationIds { get; }
    }

    public class GetActivationRecordsByIdsResponse : IDbResponseMessage
    {
        public GetActivationRecordsByIdsResponse(Dictionary<string, FontActivationRecord> activationRecords)
        {
            DbId = DbId.UnifiedDb;
            ActivationRecords = activationRecords;
        } 
        
        public GetActivationRecordsByIdsResponse(Exception exception) 
            : this(new Dictionary<string, FontActivationRecord>())
        {
            Exception = exception;
        }

        public DbId DbId { get; }
        public Dictionary<string, FontActivationRecord> ActivationRecords { get; }
        public Exception? Exception { get; }
    }
}
