/*
 * Request and response for loading font activation records by path from the unified database. The
 * response holds a dictionary from string keys to records, or an exception with an empty
 * dictionary.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages
{
    public class GetActivationRecordsByPaths : IDbRequestMessage
    {
        public GetActivationRecordsByPaths(
            IEnumerable<string> paths,
            IActorRef? replyTo = null)
        {
            DbId = DbId.UnifiedDb;
            ReplyTo = replyTo;
            Paths = paths;
        }

        public DbId DbId { get; }
        public IActorRef? ReplyTo { get; }
        public IEnumerable<string> Paths { get; }
    }

    public class GetActivationRecordsByPathsResponse : IDbResponseMessage
    {
        public GetActivationRecordsByPathsResponse(Dictionary<string, FontActivationRecord> records)
        {
            DbId = DbId.UnifiedDb;
            Records = records;
        }

        /// <summary>
        /// Chaining to the success constructor with an empty dictionary keeps Records non-null and
        /// DbId set to UnifiedDb when a failure is reported.
        /// </summary>
        public GetActivationRecordsByPathsResponse(Exception exception)
            : this(new Dictionary<string, FontActivationRecord>())
        {
            Exception = exception;
        }

        public DbId DbId { get; }
        public Dictionary<string, FontActivationRecord> Records { get; }
        public Exception? Exception { get; }
    }
}
