/*
 * Request for FontMetaData by MD5 strings; the constructor parameter is named fontIds, but its
 * value fills the FontMd5s property.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;

public class GetFontMetaDataByFontMd5SMessage(IEnumerable<string> fontIds, IActorRef? replyTo = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<string> FontMd5s { get; } = fontIds;
}
