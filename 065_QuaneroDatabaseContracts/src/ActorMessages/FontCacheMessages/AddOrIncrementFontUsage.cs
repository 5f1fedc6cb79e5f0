/*
 * Request message asking the unified database to add or increment usage for the given font usage
 * records; ReplyTo is optional and stays null when no actor is passed.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using System.Collections.Generic;
using Quanero.Shareable.Contracts.DataModal;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

public class AddOrIncrementFontUsage(IList<FontUsageModel> usageTrackingRecords, IActorRef replyTo = null) :
    IDbRequestMessage
{
    public IList<FontUsageModel> UsageRecords { get; } = usageTrackingRecords;

    public DbId DbId => DbId.UnifiedDb;
    public IActorRef ReplyTo { get; } = replyTo;
}
