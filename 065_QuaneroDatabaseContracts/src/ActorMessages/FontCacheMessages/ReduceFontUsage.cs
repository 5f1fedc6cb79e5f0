/*
 * Request naming fonts by MD5 string for a usage reduction in the unified database. ReplyTo is
 * optional and defaults to null.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using System.Collections.Generic;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

public class ReduceFontUsage(IList<string> mdFives, IActorRef replyTo = null) : IDbRequestMessage
{
    public IList<string> MdFives { get; } = mdFives;
    
    public DbId DbId => DbId.UnifiedDb;
    public IActorRef ReplyTo { get; } = replyTo;
}
