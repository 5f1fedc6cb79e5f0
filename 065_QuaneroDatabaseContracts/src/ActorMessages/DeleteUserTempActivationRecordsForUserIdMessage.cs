/*
 * Request naming the UserId whose temp activation records are to be deleted in UnifiedDb; ReplyTo
 * may be omitted and is then null.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class DeleteUserTempActivationRecordsForUserIdMessage(string userId, IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public string UserId { get; } = userId;
}
