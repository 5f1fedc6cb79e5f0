/*
 * Request carrying a batch of request id strings and one FontActivationRequestStage value to
 * assign to them, targeting UnifiedDb, with an optional ReplyTo.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class UpdateFontActivationRequestsStageMessage(
    IEnumerable<string> requestIds,
    FontActivationRequestStage stage,
    IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<string> RequestIds { get; } = requestIds;
    public FontActivationRequestStage Stage { get; } = stage;
}
