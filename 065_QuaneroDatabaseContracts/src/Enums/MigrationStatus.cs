/*
 * Outcome of a schema migration run; Success is zero, the default value.
 */
namespace Quanero.Database.Contracts.Enums;

public enum MigrationStatus
{
    Success,
    Skipped,
    Failed,
    Downgrade
}
