/*
 * Storage contract for font vault items that adds a per-user delete of items modified before a
 * cutoff, returning a list of items.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Repositories;

public interface IFontVaultItemRepository : IEntityRepository<FontVaultItem>
{
    IList<FontVaultItem> DeleteModifiedBefore(string userId, DateTime modifiedBefore);
}
