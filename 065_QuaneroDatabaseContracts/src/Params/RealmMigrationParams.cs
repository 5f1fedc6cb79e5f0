/*
 * Adds a Realm Migration object to the base pair of old and new versions.
 */
using Realms;

namespace Quanero.Database.Contracts.Params;

public record RealmMigrationParams(int OldVersion, int NewVersion, Migration Migration): MigrationParams(OldVersion, NewVersion);
