/*
 * Adds an array of types and a nullable encryption key, passing path, version and creation mode to
 * the base record.
 */
using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Params;

public record SqliteInitializationParams(
    string DbPath, 
    int DbVersion,
    System.Type[] Types,
    string? EncryptionKey,
    DbCreationMode DbCreationMode = DbCreationMode.CreateIfMissing
): InitializationParams(DbPath, DbVersion, DbCreationMode);
