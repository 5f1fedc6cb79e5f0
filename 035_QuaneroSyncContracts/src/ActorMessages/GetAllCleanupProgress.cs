/*
 * A request with no parameters, answered with a list of cleanup progress entries.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Sync.Contracts.ActorMessages
{
    public sealed record GetAllCleanupProgress();

    public sealed record GetAllCleanupProgressResponse(IList<FontCleanUpProgress> Entries);
}
