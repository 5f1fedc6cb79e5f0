/*
 * Adds a Realm schema and a nullable encryption key, passing path, version and creation mode to
 * the base record.
 */
using Realms.Schema;
using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Params;

public record RealmInitializationParams(
    string DbPath, 
    int DbVersion, 
    RealmSchema Schema,
    string? EncryptionKey,
    DbCreationMode DbCreationMode = DbCreationMode.CreateIfMissing
) : InitializationParams(DbPath, DbVersion, DbCreationMode);
