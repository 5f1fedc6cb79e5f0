/*
 * Request to unsync the assets of one UserId modified before the ModifiedBefore DateTime,
 * targeting UnifiedDb, with an optional ReplyTo actor.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class UnsyncAssetsModifiedBeforeMessage(string userId, DateTime modifiedBefore, IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public string UserId { get; } = userId;
    public DateTime ModifiedBefore { get; } = modifiedBefore;
}
