using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Results;

/// <summary>
/// Outcome of a schema migration run; Exception is set when the run failed.
/// </summary>
public record MigrationResult(MigrationStatus Status, Exception? Exception = null);
