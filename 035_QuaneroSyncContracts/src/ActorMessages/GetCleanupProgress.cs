/*
 * A query for one user's cleanup progress, answered with a single progress record.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Sync.Contracts.ActorMessages
{
    public sealed record GetCleanupProgress(string UserId);

    public sealed record GetCleanupProgressResponse(FontCleanUpProgress Progress);
}
