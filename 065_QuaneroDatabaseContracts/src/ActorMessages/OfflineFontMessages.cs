/*
 * Defines a request that carries OfflineFontRecord items for bulk insertion into the unified
 * database, and its response reporting how many records were created or the exception that stopped
 * the insert.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class BulkInsertOfflineFontRecords : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public IEnumerable<OfflineFontRecord> Records { get; }

    public BulkInsertOfflineFontRecords(
        IEnumerable<OfflineFontRecord> records,
        IActorRef? replyTo = null)
    {
        // Fixed to UnifiedDb, so these records cannot be addressed to another database.
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        Records = records;
    }
}

public class BulkInsertOfflineFontRecordsResponse : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public int CreatedCount { get; }
    public Exception? Exception { get; }

    public BulkInsertOfflineFontRecordsResponse(int createdCount)
    {
        CreatedCount = createdCount;
        Exception = null;
    }

    /// <summary>
    /// CreatedCount is forced to 0 on failure. The response does not report how many records went
    /// in before the error.
    /// </summary>
    public BulkInsertOfflineFontRecordsResponse(Exception exception)
    {
        CreatedCount = 0;
        Exception = exception;
    }
}
