using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Results;
using SQLite;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quanero.Database.Contracts.Interfaces;

/// <summary>
/// Provides methods to initialize and manage an isolated SQLite database per products.
/// </summary>
public interface ISqliteDbSetup
{
    /// <summary>
    /// Asynchronously initializes or reinitializes the database instance.
    /// </summary>
    Task SetupAsync(SqliteInitializationParams initializationParams);

    /// <summary>
    /// Asynchronously performs any required schema migrations for this database.
    /// </summary>
    Task<MigrationResult> MigrateAsync(IEnumerable<ISchemaMigrationStep<SqliteMigrationParams>> migrationSteps);

    /// <summary>
    /// Creates and returns a new <see cref="SQLiteConnection"/> connection instance.
    /// New instance on each call.
    /// </summary>
    SQLiteConnection CreateConnection();

    /// <summary>
    /// Deletes the ManageType Containing SQLite database.
    /// </summary>
    bool Delete();
}
