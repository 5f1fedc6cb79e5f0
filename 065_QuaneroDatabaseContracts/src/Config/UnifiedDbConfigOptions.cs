/*
 * Unified database settings; unlike FontBridgeDb, these default to deleting the database when a
 * migration is needed.
 */
namespace Quanero.Database.Contracts.Config;

public class UnifiedDbConfigOptions
{
    public bool IsEncrypted { get; init; } = true;
    public bool DeleteIfMigrationNeeded { get; init; } = true;
    public int SchemaVersion { get; init; } = 1;
}
