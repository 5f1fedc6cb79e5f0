/*
 * Generic request to read every TEntity from the database named by DbId, with a response that
 * carries the entities. Even the response's error constructor takes an entities sequence, so a
 * failed read can arrive with results that are partial, empty or null, depending on what the
 * sender passed.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using System;
using System.Collections.Generic;

namespace Quanero.Database.Contracts.ActorMessages
{
    public class FindAllEntities<TEntity>: IDbRequestMessage 
        where TEntity: class
    {
        public DbId DbId { get; }
        public IActorRef ReplyTo { get; }

        public FindAllEntities(DbId dbId, IActorRef replyTo = null)
        {
            DbId = dbId;
            ReplyTo = replyTo;
        }
    }

    public class FindAllEntitiesResponse<TEntity>: IDbResponseMessage
        where TEntity : class
    {
        public DbId DbId { get; }
        public IEnumerable<TEntity> Entities { get; }

        public Exception Exception { get; }

        public FindAllEntitiesResponse(DbId dbId, IEnumerable<TEntity> entities)
        {
            DbId = dbId;
            Entities = entities;
            Exception = null;
        }

        /// <summary>
        /// Exception is stored next to whatever Entities the caller gives. Neither constructor
        /// replaces a null sequence with an empty one.
        /// </summary>
        public FindAllEntitiesResponse(DbId dbId, IEnumerable<TEntity> entities, Exception exception)
        {
            DbId = dbId;
            Entities = entities;
            Exception = exception;
        }
    }
}
