/*
 * Request for FontMetaData matching a sequence of MD5 strings; the md5s argument is stored as the
 * FontMd5s property, targeting UnifiedDb.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;

public class GetAllFontMetaDataByMd5sMessage(IEnumerable<string> md5s, IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<string> FontMd5s { get; } = md5s;
}
