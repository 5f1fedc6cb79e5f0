using System.Collections.Generic;
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

public class GetFontCacheRecordsByMdFives(
    IEnumerable<string> md5s,
    IActorRef replyTo = null) : IDbRequestMessage
{
    /// <summary>
    /// Md5s is kept as the given IEnumerable. A deferred query runs again each time it is
    /// enumerated.
    /// </summary>
    public IEnumerable<string> Md5s { get; } = md5s;

    public DbId DbId { get; } = DbId.UnifiedDb;

    /// <summary>
    /// The reply to Sender.
    /// It is a public property of the GetFontCacheRecordsByMdFives class.
    /// Otherwise, the response will be sent to the Sender.
    /// </summary>
    public IActorRef ReplyTo { get; } = replyTo;
}
