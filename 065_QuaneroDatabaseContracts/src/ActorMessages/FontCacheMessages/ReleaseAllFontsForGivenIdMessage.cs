/*
 * Request to release all fonts held by one retainer id in the unified database. The actor for the
 * reply is optional and null by default.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

public class ReleaseAllFontsForGivenIdMessage(string retainerId, IActorRef replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public string RetainerId { get; } = retainerId;

    public IActorRef ReplyTo { get; } = replyTo;
}
