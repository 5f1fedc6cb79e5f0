/*
 * Pairs an old and a new version number for a migration.
 */
namespace Quanero.Database.Contracts.Params;

public record MigrationParams(int OldVersion, int NewVersion);
