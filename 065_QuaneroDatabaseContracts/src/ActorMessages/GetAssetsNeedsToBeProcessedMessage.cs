/*
 * Request for one user's assets that still need processing, one page at a time: UserId selects the
 * user and PaginationInput bounds the page, against UnifiedDb.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetAssetsNeedsToBeProcessedMessage(
    string userId,
    PaginationInput paginationInput,
    IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public string UserId { get; } = userId;
    public PaginationInput PaginationInput { get; } = paginationInput;
}
