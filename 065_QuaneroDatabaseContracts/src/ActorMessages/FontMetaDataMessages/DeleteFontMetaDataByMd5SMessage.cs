/*
 * Request with a list of font MD5 strings whose FontMetaData rows are to be deleted; DbId is
 * computed and always returns UnifiedDb.
 */
using Akka.Actor;
using Akka.Util;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;

public class DeleteFontMetaDataByMd5SMessage(
    IList<string> fontMd5s,
    IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId => DbId.UnifiedDb;
    public IList<string> FontMd5s { get; } = fontMd5s;
    public IActorRef? ReplyTo { get; } = replyTo;
}
