/*
 * Storage contract for user font preferences, adding a lookup of one user's preferences for a set
 * of psNames, returned as a read-only dictionary keyed by string.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Repositories;

public interface IUserFontPreferenceRepository : IEntityRepository<UserFontPreference>
{
    IReadOnlyDictionary<string, UserFontPreference> GetByPsNamesAndUserId(IEnumerable<string> psNames, string userId);
}
