/*
 * Request and response for deleting one user's font vault items modified before a cutoff in the
 * unified database. The response returns the deleted items themselves rather than a count. On
 * failure it holds an exception and an empty list.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class DeleteFontVaultItemsModifiedBeforeMessage : IDbRequestMessage
{
    public DeleteFontVaultItemsModifiedBeforeMessage(string userId, DateTime modifiedBefore, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        UserId = userId;
        ModifiedBefore = modifiedBefore;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public string UserId { get; }
    public DateTime ModifiedBefore { get; }
}

public class DeleteFontVaultItemsModifiedBeforeResponse : IDbResponseMessage
{
    public DeleteFontVaultItemsModifiedBeforeResponse(IList<FontVaultItem> deletedItems)
    {
        DeletedItems = deletedItems;
        Exception = null;
    }

    /// <summary>
    /// DeletedItems is a new empty list on failure, so it is never null.
    /// </summary>
    public DeleteFontVaultItemsModifiedBeforeResponse(Exception exception)
    {
        DeletedItems = new List<FontVaultItem>();
        Exception = exception;
    }

    public DbId DbId { get; } = DbId.UnifiedDb;
    public IList<FontVaultItem> DeletedItems { get; }
    public Exception? Exception { get; }
}
