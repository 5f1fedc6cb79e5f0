/*
 * Request naming the UserId whose temp activation records are to be persisted when sync stops,
 * targeting UnifiedDb, with an optional ReplyTo.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class PersistUserTempActivationRecordsOnStopSyncMessage(
    string userId,
    IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public string UserId { get; } = userId;
}
