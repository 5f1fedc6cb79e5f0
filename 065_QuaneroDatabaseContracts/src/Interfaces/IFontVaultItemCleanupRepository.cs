/*
 * Repository contract that deletes one user's font vault items modified before a cutoff and
 * returns the deleted items.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Interfaces;

public interface IFontVaultItemCleanupRepository
{
    Task<IList<FontVaultItem>> DeleteFontVaultItemsModifiedBefore(string userId, DateTime modifiedBefore);
}
