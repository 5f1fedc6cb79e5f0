/*
 * Stores one app-deprecated-blocked record: read it, upsert its flag and app version, or clear it.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Repositories;

public interface IAppDeprecatedBlockedRepository
{
    AppDeprecatedBlockedRecord GetSingleton();
    void Upsert(bool appDeprecatedAndBlocked, string blockedAtAppVersion);
    void Clear();
}
