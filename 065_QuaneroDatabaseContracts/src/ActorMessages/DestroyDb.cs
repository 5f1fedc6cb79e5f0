/*
 * Request to destroy the database named by DbId, and its response. Unlike the font messages, DbId
 * here is supplied by the caller rather than fixed to UnifiedDb.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using System;

namespace Quanero.Database.Contracts.ActorMessages
{
    public class DestroyDb : IDbRequestMessage
    {
        public DbId DbId { get; }
        public IActorRef ReplyTo { get; }

        public DestroyDb(DbId dbId, IActorRef replyTo = null)
        {
            DbId = dbId;
            ReplyTo = replyTo;
        }
    }

    public class DestroyDbResponse : IDbResponseMessage
    {
        public DbId DbId { get; }

        public Exception Exception { get; }

        /// <summary>
        /// The one-argument overload marks a result with no error by leaving Exception null.
        /// </summary>
        public DestroyDbResponse(DbId dbId)
        {
            DbId = dbId;
            Exception = null;
        }

        public DestroyDbResponse(DbId dbId, Exception exception)
        {
            DbId = dbId;
            Exception = exception;
        }
    }
}
