/*
 * Keeps one flag record under the fixed Id "app_deprecated_blocked" that says whether the app is
 * deprecated and blocked, and at which app version. Upsert and Update both write through the base
 * two-argument Add. GetSingleton reads the record by that Id, and Clear deletes it.
 */
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Core.Realm;

namespace Quanero.Database.Core.Unified;

public sealed class AppDeprecatedBlockedRepository(IUnifiedDbSetup dbSetup)
    : RealmBaseEntityRepository<AppDeprecatedBlockedRecord, AppDeprecatedBlockedStateDto>(dbSetup.CreateConnection), IAppDeprecatedBlockedRepository
{
    public AppDeprecatedBlockedRecord? GetSingleton()
        => GetById("app_deprecated_blocked");

    public void Upsert(bool appDeprecatedAndBlocked, string? blockedAtAppVersion)
    {
        // Because the Id is fixed, every call targets the same record; a null version is stored as
        // an empty string.
        var model = new AppDeprecatedBlockedRecord
        {
            Id = "app_deprecated_blocked",
            AppDeprecatedAndBlocked = appDeprecatedAndBlocked,
            BlockedAtAppVersion = blockedAtAppVersion ?? string.Empty
        };
        Add(model, true);
    }

    public override void Update(AppDeprecatedBlockedRecord entity)
    {
        Add(entity, true);
    }

    public void Clear()
    {
        var current = GetSingleton();
        // When nothing is stored there is nothing to delete, so the call does nothing.
        if (current is null) return;
        Delete(current);
    }

    /// <summary>
    /// A null stored version is read back as an empty string, matching what Upsert writes.
    /// </summary>
    protected override AppDeprecatedBlockedRecord ToDomain(AppDeprecatedBlockedStateDto dto)
        => new()
        {
            Id = dto.Id,
            AppDeprecatedAndBlocked = dto.AppDeprecatedAndBlocked,
            BlockedAtAppVersion = dto.BlockedAtAppVersion ?? string.Empty
        };

    protected override AppDeprecatedBlockedStateDto ToRealm(AppDeprecatedBlockedRecord domain)
        => new()
        {
            Id = domain.Id,
            AppDeprecatedAndBlocked = domain.AppDeprecatedAndBlocked,
            BlockedAtAppVersion = domain.BlockedAtAppVersion
        };
}
