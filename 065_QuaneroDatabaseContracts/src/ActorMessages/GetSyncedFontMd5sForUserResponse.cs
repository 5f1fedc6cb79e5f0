/*
 * Reply holding the synced MD5s as an ISet, so duplicates cannot appear; the Exception constructor
 * gives an empty HashSet alongside the failure.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetSyncedFontMd5sForUserResponse(ISet<string> syncedMd5s) : IDbResponseMessage
{
    public GetSyncedFontMd5sForUserResponse(Exception exception)
        : this(new HashSet<string>())
    {
        Exception = exception;
    }

    public ISet<string> SyncedMd5s { get; } = syncedMd5s;
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;
}
