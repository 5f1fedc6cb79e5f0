/*
 * Generic request to delete one TEntity from the database selected by DbId, paired with a response
 * that echoes DbId and may carry an exception.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using System;

namespace Quanero.Database.Contracts.ActorMessages
{
    public class DeleteEntity<TEntity> : IDbRequestMessage
        where TEntity : class
    {
        public DbId DbId { get; }
        /// <summary>
        /// The entity is held by reference, and nothing here checks it for null before it is sent.
        /// </summary>
        public TEntity Entity { get; }
        public IActorRef ReplyTo { get; }

        public DeleteEntity(DbId dbId, TEntity entity, IActorRef replyTo = null)
        {
            DbId = dbId;
            Entity = entity;
            ReplyTo = replyTo;
        }
    }

    public class DeleteEntityResponse<TEntity> : IDbResponseMessage
        where TEntity : class
    {
        public DbId DbId { get; }

        public Exception Exception { get; }

        public DeleteEntityResponse(DbId dbId)
        {
            DbId = dbId;
            Exception = null;
        }

        public DeleteEntityResponse(DbId dbId, Exception exception)
        {
            DbId = dbId;
            Exception = exception;
        }
    }
}
