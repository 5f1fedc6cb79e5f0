/*
 * Request for FontMetaData by a sequence of font id strings, fixed to UnifiedDb, with an optional
 * ReplyTo actor reference.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;

public class GetFontMetaDataByFontIdsMessage(IEnumerable<string> fontIds, IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<string> FontIds { get; } = fontIds;
}
