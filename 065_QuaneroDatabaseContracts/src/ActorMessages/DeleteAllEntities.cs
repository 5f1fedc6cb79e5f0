/*
 * Generic request and response for removing every entity of type TEntity from the database named
 * by the caller's DbId. TEntity is used by no member, but it makes each closed generic type
 * distinct, so a sender and a receiver can match on the specific entity type.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using System;

namespace Quanero.Database.Contracts.ActorMessages
{
    public class DeleteAllEntities<TEntity> : IDbRequestMessage
        where TEntity : class
    {
        public DbId DbId { get; }
        public IActorRef ReplyTo { get; }

        public DeleteAllEntities(DbId dbId, IActorRef replyTo = null)
        {
            DbId = dbId;
            ReplyTo = replyTo;
        }
    }

    public class DeleteAllEntitiesResponse<TEntity> : IDbResponseMessage
        where TEntity : class
    {
        public DbId DbId { get; }

        public Exception Exception { get; }

        public DeleteAllEntitiesResponse(DbId dbId)
        {
            DbId = dbId;
            Exception = null;
        }

        /// <summary>
        /// Only this overload stores an exception; the other sets Exception to null explicitly.
        /// </summary>
        public DeleteAllEntitiesResponse(DbId dbId, Exception exception)
        {
            DbId = dbId;
            Exception = exception;
        }
    }
}
