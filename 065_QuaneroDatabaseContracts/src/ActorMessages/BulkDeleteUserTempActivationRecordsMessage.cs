/*
 * Request carrying an explicit list of UserTempActivationRecord entries to delete in one batch
 * from UnifiedDb, with an optional ReplyTo that defaults to null.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class BulkDeleteUserTempActivationRecordsMessage(
    IList<UserTempActivationRecord> records,
    IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IList<UserTempActivationRecord> Records { get; } = records;
}
