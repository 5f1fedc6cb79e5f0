/*
 * Request to delete activation records in the unified database by a list of activation ids, paired
 * with a response that carries either a deleted count or an exception.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using System;
using System.Collections.Generic;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages
{
    public class DeleteActivationRecordsByActivationIdsMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        public IList<string> ActivationIds { get; }

        public DeleteActivationRecordsByActivationIdsMessage(
            IList<string> activationIds, 
            IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
            ActivationIds = activationIds;
        }
    }

    public class DeleteActivationRecordsByActivationIdsResponse : IDbResponseMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public int DeletedCount { get; }

        public Exception Exception { get; }

        public DeleteActivationRecordsByActivationIdsResponse(int deletedCount)
        {
            DeletedCount = deletedCount;
        }

        /// <summary>
        /// This constructor chains to the count constructor with 0, so a failure response always
        /// reports DeletedCount 0 next to its exception, while the count constructor leaves
        /// Exception null.
        /// </summary>
        public DeleteActivationRecordsByActivationIdsResponse(Exception exception) : this(0)
        {
            Exception = exception;
        }
    }
}
