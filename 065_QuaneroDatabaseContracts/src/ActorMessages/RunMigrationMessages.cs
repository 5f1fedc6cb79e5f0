/*
 * Defines the request to run a migration described by MigrationParams against a chosen database,
 * and its response. Both sides carry a caller-supplied DbId instead of the fixed UnifiedDb used by
 * the other messages. The response holds a MigrationResult on success, or a null Result and the
 * exception on failure.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Contracts.ActorMessages;

public class RunMigration : IDbRequestMessage
{
    public DbId DbId { get; }
    public MigrationParams MigrationParams { get; }
    public IActorRef? ReplyTo { get; }

    /// <summary>
    /// DbId comes from the caller, so the same message type can address any database value.
    /// </summary>
    public RunMigration(DbId dbId, MigrationParams migrationParams, IActorRef? replyTo = null)
    {
        DbId = dbId;
        MigrationParams = migrationParams;
        ReplyTo = replyTo;
    }
}

public class RunMigrationResponse : IDbResponseMessage
{
    public DbId DbId { get; }
    public MigrationResult? Result { get; }
    public Exception? Exception { get; }

    public RunMigrationResponse(DbId dbId, MigrationResult result)
    {
        DbId = dbId;
        Result = result;
        Exception = null;
    }

    /// <summary>
    /// Keeps the DbId on failure so the reply still shows which database's migration failed.
    /// </summary>
    public RunMigrationResponse(DbId dbId, Exception exception)
    {
        DbId = dbId;
        Result = null;
        Exception = exception;
    }
}
