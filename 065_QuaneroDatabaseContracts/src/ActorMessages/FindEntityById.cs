/*
 * Generic lookup of a single TEntity by string id in the database named by DbId, with a response
 * that holds either the entity or an exception.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using System;

namespace Quanero.Database.Contracts.ActorMessages
{
    public class FindEntityById<TEntity> : IDbRequestMessage
        where TEntity : class
    {
        public DbId DbId { get; }
        public string Id { get; }
        public IActorRef ReplyTo { get; }

        public FindEntityById(DbId dbId, string id, IActorRef replyTo = null)
        {
            DbId = dbId;
            Id = id;
            ReplyTo = replyTo;
        }
    }

    public class FindEntityByIdResponse<TEntity>:  IDbResponseMessage
        where TEntity : class
    {
        public DbId DbId { get; }
        public TEntity Entity { get; }

        public Exception Exception { get; }

        public FindEntityByIdResponse(DbId dbId, TEntity entity)
        {
            DbId = dbId;
            Entity = entity;
            Exception = null;
        }

        /// <summary>
        /// Because TEntity is constrained to class, default(TEntity) is null, so Entity is null on
        /// failure. The success constructor can also carry a null entity, so a missing record and a
        /// failed lookup differ only in Exception.
        /// </summary>
        public FindEntityByIdResponse(DbId dbId, Exception exception)
        {
            DbId = dbId;
            Entity = default(TEntity);
            Exception = exception;
        }
    }
}
