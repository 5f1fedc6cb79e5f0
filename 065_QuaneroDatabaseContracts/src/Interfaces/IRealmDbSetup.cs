using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Results;
using Realms;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quanero.Database.Contracts.Interfaces;

/// <summary>
/// Provides methods to initialize and manage an isolated Realm database.
/// </summary>
public interface IRealmDbSetup
{
    /// <summary>
    /// Asynchronously initializes or reinitializes the database instance.
    /// </summary>
    Task SetupAsync(RealmInitializationParams initializationParams);

    /// <summary>
    /// Asynchronously performs any required schema migrations for this database.
    /// </summary>
    Task<MigrationResult> MigrateAsync(IEnumerable<ISchemaMigrationStep<RealmMigrationParams>> migrationSteps);

    /// <summary>
    /// Creates and returns a new <see cref="Realm"/> connection instance.
    /// New instance on each call.
    /// </summary>
    Realm CreateConnection();

    /// <summary>
    /// Deletes the ManageType Containing Realm database files.
    /// </summary>
    bool Delete();
}
