using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Results;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quanero.Database.Contracts.Interfaces;

/// <summary>
/// Defines a contract for executing sequential migrations over a shared database schema.
/// </summary>
public interface IMigrationStepsRunner
{
    /// <summary>
    /// Runs the specified migration steps sequentially until the target version is reached.
    /// </summary>
    /// <typeparam name="TMigrationParams">
    /// The type of migration parameters. Must inherit from <see cref="MigrationParams"/>.
    /// </typeparam>
    /// <param name="steps">Ordered collection of migration steps to execute.</param>
    /// <param name="migrationParams">Parameters for the migration execution.</param>
    /// <returns>
    /// A task that represents the migration operation. The result contains migration status and version details.
    /// </returns>
    Task<MigrationResult> RunMigrationsAsync<TMigrationParams>(
        IEnumerable<ISchemaMigrationStep<TMigrationParams>> steps,
        TMigrationParams migrationParams) where TMigrationParams : MigrationParams;
}
