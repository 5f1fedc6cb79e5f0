/*
 * Reply carrying a list of UserSyncedAsset entries; on failure the Exception constructor supplies
 * an empty list, so Assets is never null and Exception tells the cases apart.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetAssetsNeedsToBeProcessedResponse(IList<UserSyncedAsset> assets) : IDbResponseMessage
{
    public GetAssetsNeedsToBeProcessedResponse(Exception exception)
        : this(new List<UserSyncedAsset>())
    {
        Exception = exception;
    }

    public IList<UserSyncedAsset> Assets { get; } = assets;
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;
}
