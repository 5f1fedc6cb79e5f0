/*
 * A generic request and response pair for looking up entities of type TEntity by string ids in the
 * database chosen by the sender's DbId. The request carries the ids and an optional reply actor.
 * The response returns a dictionary with string keys, or an exception with an empty dictionary.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages
{
    public class FindEntitiesByIds<TEntity> : IDbRequestMessage where TEntity : class
    {
        public DbId DbId { get; }
        public IEnumerable<string> Ids { get; }
        public IActorRef? ReplyTo { get; }

        public FindEntitiesByIds(DbId dbId, IEnumerable<string> ids, IActorRef? replyTo = null)
        {
            DbId = dbId;
            Ids = ids;
            ReplyTo = replyTo;
        }
    }

    public class FindEntitiesByIdsResponse<TEntity> : IDbResponseMessage where TEntity : class
    {
        public DbId DbId { get; }
        public Dictionary<string, TEntity> Entities { get; }
        public Exception? Exception { get; }

        public FindEntitiesByIdsResponse(DbId dbId, Dictionary<string, TEntity> entities)
        {
            DbId = dbId;
            Entities = entities;
            Exception = null;
        }

        /// <summary>
        /// The failure constructor sets Entities to a new empty dictionary, so readers can
        /// enumerate it without a null check.
        /// </summary>
        public FindEntitiesByIdsResponse(DbId dbId, Exception exception)
        {
            DbId = dbId;
            Entities = new Dictionary<string, TEntity>();
            Exception = exception;
        }
    }
}
