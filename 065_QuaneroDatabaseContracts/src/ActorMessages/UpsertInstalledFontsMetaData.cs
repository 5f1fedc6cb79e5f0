/*
 * Defines one message that both upserts InstalledFontsMetaData entities and deletes entries by
 * activation id in the unified database, and a response reporting both counts. Sending both lists
 * in one request lets a handler apply the changes together. On failure the response reports zero
 * for both counts beside the exception.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class UpsertInstalledFontsMetaDataMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public IList<InstalledFontsMetaData> Entities { get; }
    /// <summary>
    /// Either list may be empty. The constructor stores both lists as given and does not check them
    /// for null or duplicates.
    /// </summary>
    public IList<string> DeletedActivationIds { get; }

    public UpsertInstalledFontsMetaDataMessage(
        IList<InstalledFontsMetaData> entities,
        IList<string> deletedActivationIds,
        IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        Entities = entities;
        DeletedActivationIds = deletedActivationIds;
    }
}

public class UpsertInstalledFontsMetaDataResponse : IDbResponseMessage
{
    public DbId DbId { get; }
    public int UpsertedCount { get; }
    public int DeletedCount { get; }
    public Exception? Exception { get; }

    public UpsertInstalledFontsMetaDataResponse(int upsertedCount, int deletedCount)
    {
        DbId = DbId.UnifiedDb;
        UpsertedCount = upsertedCount;
        DeletedCount = deletedCount;
    }

    /// <summary>
    /// Chains with 0 and 0, so a failed call reports nothing upserted or deleted, even if part of
    /// the work ran first.
    /// </summary>
    public UpsertInstalledFontsMetaDataResponse(Exception exception)
        : this(0, 0)
    {
        Exception = exception;
    }
}
