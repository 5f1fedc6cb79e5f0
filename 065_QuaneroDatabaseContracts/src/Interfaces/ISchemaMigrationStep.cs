using Quanero.Database.Contracts.Params;
using System.Threading.Tasks;

namespace Quanero.Database.Contracts.Interfaces;

/// <summary>
/// Represents a single database schema migration step for Realm.
/// Each implementation encapsulates the logic required to upgrade
/// or adjust the database schema from one version to the next.
/// </summary>
public interface ISchemaMigrationStep<in TParams> where TParams : MigrationParams
{
    /// <summary>
    /// Gets the starting schema version for this migration step.
    /// </summary>
    int FromVersion { get; }

    /// <summary>
    /// Gets the target schema version after executing this migration step.
    /// </summary>
    int ToVersion { get; }

    /// <summary>
    /// Executes the database migration logic for this step.
    /// </summary>
    /// <param name="migrationParams">
    /// The parameters that give access to the database being migrated.
    /// </param>
    Task ApplyAsync(TParams migrationParams);
}
