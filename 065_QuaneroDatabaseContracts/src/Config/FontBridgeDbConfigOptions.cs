/*
 * Settings for the FontBridgeDb section. By default the database is encrypted, at schema version
 * 1, and not deleted when a migration is needed.
 */
namespace Quanero.Database.Contracts.Config;

public class FontBridgeDbConfigOptions
{
    public const string SectionName = "FontBridgeDb";
    public bool IsEncrypted { get; set; } = true;
    public bool DeleteIfMigrationNeeded { get; set; } = false;
    public int SchemaVersion { get; set; } = 1;
}
