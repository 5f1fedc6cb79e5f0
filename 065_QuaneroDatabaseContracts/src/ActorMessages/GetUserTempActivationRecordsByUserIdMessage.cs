/*
 * Request fetching the temp activation records stored for one UserId in UnifiedDb; ReplyTo is
 * optional and defaults to null.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetUserTempActivationRecordsByUserIdMessage(string userId, IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public string UserId { get; } = userId;
}
