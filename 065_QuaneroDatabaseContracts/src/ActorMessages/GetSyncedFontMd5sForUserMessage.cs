/*
 * Request for the set of synced font MD5 strings belonging to one UserId in UnifiedDb, with an
 * optional ReplyTo.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetSyncedFontMd5sForUserMessage(string userId, IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public string UserId { get; } = userId;
}
