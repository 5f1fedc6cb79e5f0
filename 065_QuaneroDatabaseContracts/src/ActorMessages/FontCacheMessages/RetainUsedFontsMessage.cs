/*
 * Request naming a retainer id whose used fonts are to be retained in the unified database.
 * ReplyTo is optional and stays null when the caller passes none.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages.FontCacheMessages;

/// <summary>
/// Request message to retain used fonts
/// </summary>
public class RetainUsedFontsMessage(string retainerId, IActorRef replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public string RetainerId { get; } = retainerId;

    public IActorRef ReplyTo { get; } = replyTo;
}
