/*
 * Asks to prepare cleanup for a user's named workspace; the reply gives the status, the total font
 * count and an optional error code.
 */
using Quanero.Database.Contracts.Enums;

namespace Quanero.Sync.Contracts.ActorMessages
{
    public sealed record PrepareCleanup(string UserId, string WorkspaceName);

    public sealed record PrepareCleanupResponse(
        string UserId,
        FontCleanupStatus Status,
        int TotalFonts,
        FontCleanUpErrorCode? ErrorCode);
}
