/*
 * Request carrying two lists of UserTempActivationRecord entries for one sync, RecordsToAdd and
 * RecordsToDelete, both required, aimed at UnifiedDb with an optional ReplyTo actor.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class SyncUserTempActivationRecordsMessage(
    IList<UserTempActivationRecord> recordsToAdd,
    IList<UserTempActivationRecord> recordsToDelete,
    IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IList<UserTempActivationRecord> RecordsToAdd { get; } = recordsToAdd;
    public IList<UserTempActivationRecord> RecordsToDelete { get; } = recordsToDelete;
}
