/*
 * Request carrying a batch of UserSyncedAsset records for the UnifiedDb database, plus an optional
 * actor reference to reply to.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class AddSyncedAssetsMessage(IEnumerable<UserSyncedAsset> assets, IActorRef? replyTo = null) : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IEnumerable<UserSyncedAsset> Assets { get; } = assets;
}
