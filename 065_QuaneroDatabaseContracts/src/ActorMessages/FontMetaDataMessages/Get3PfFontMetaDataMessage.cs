/*
 * Request carrying no query data, only the fixed UnifiedDb target and an optional ReplyTo actor.
 */
using Akka.Actor;
using Akka.Util;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;

public class Get3PfFontMetaDataMessage(IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
}
