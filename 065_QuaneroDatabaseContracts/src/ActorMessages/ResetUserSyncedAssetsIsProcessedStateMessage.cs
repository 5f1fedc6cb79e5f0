/*
 * Request asking UnifiedDb to reset the IsProcessed state of synced assets for the given UserId,
 * with ReplyTo optional.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class ResetUserSyncedAssetsIsProcessedStateMessage(string userId, IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public string UserId { get; } = userId;
}
