/*
 * Request to delete font cache records named by MD5 strings in the unified database. It can carry
 * an actor for the reply, which defaults to null.
 */
using System.Collections.Generic;
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

public class DeleteFontCacheRecordMessage(IList<string> fontMd5s, IActorRef replyTo = null) : IDbRequestMessage
{
    public IList<string> FontMd5s { get; } = fontMd5s;

    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef ReplyTo { get; } = replyTo;
}
