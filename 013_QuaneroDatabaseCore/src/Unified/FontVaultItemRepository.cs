/*
 * Maps FontVaultItem domain objects to and from their Realm DTOs, and adds a bulk purge of one
 * user's items modified before a cutoff. Connections come from the unified database setup through
 * the base class. The purge opens its own Realm and disposes it when it returns.
 */
namespace Quanero.Database.Core.Unified;

using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Core.Realm;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;

public class FontVaultItemRepository : RealmBaseEntityRepository<FontVaultItem, FontVaultItemDto>, IFontVaultItemRepository
{
    public FontVaultItemRepository(IUnifiedDbSetup unifiedDbSetup) : base(unifiedDbSetup.CreateConnection) { }

    protected override FontVaultItem ToDomain(FontVaultItemDto realmEntity) => realmEntity.ToDomain();

    protected override FontVaultItemDto ToRealm(FontVaultItem domainEntity) => FontVaultItemDto.FromDomain(domainEntity);

    /// <summary>
    /// Deletes modified FontVaultItem dtos before a specific date and returns the deleted FontVaultItem.
    /// </summary>
    public IList<FontVaultItem> DeleteModifiedBefore(string userId, DateTime modifiedBefore)
    {
        using var realm = ConnectionFactory();

        // Local and Unspecified values are converted to UTC, with Unspecified treated as local by
        // ToUniversalTime, so the stored timestamps are always compared in UTC.
        var cutoff = modifiedBefore.Kind == DateTimeKind.Utc
            ? modifiedBefore
            : modifiedBefore.ToUniversalTime();
        // A zero offset matches the UTC cutoff, so the query argument is the same instant.
        var cutoffOffset = new DateTimeOffset(cutoff, TimeSpan.Zero);

        var toDelete = realm.All<FontVaultItemDto>()
            .Filter("UserId == $0 AND ModifiedAt < $1", (QueryArgument)userId, cutoffOffset)
            .ToList();

        var deletedData = new List<FontVaultItem>();
        // The items are copied to domain objects before the write, so the returned list stays
        // readable after the Realm objects are removed and the connection is disposed.
        deletedData.AddRange(toDelete.Select(ToDomain));

        // When nothing matched, no write transaction is opened.
        if (toDelete.Count > 0)
        {
            realm.Write(() =>
            {
                foreach (var item in toDelete)
                {
                    realm.Remove(item);
                }
            });
        }

        return deletedData;
    }
}
